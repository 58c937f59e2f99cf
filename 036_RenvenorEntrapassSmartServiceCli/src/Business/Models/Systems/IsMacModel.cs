/*
 * Groups the IsMac flag with a connection name, SmartLink and SmartService version strings, and a
 * system id and name, all kept by inherited GetProperty and SetProperty calls.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Systems
{
    public class IsMacModel : ModelBase
    {
        #region Properties
        /// <summary>
        /// IsMac and SystemId are non-nullable, so their types give no way to mark them as absent.
        /// The version strings are only held, never parsed or compared.
        /// </summary>
        public bool IsMac
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public string ConnectionName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string SmartLinkVersion
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string SmartServiceVersion
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int SystemId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string SystemName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
        #endregion
    }
}
