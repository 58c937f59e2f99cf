/*
 * Four independent nullable warning flags, each stored through ModelBase; nothing here sets one
 * from another.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels
{
    public class ContainsLegacyControllersFieldModel : ModelBase
    {
        /// <summary>
        /// Each flag is nullable, so it has three states: true, false or null.
        /// </summary>
        public bool? ShowWarning1
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? ShowWarning2
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? ShowWarning3
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? ShowWarning4
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }
    }
}
