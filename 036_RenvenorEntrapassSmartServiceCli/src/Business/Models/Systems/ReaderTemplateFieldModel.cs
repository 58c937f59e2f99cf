/*
 * Holds one reader template field, with its id, component type and description plus the
 * Description1 and TemplateType extended values, all stored through inherited GetProperty and
 * SetProperty calls.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Systems
{
    public class ReaderTemplateFieldModel : ModelBase
    {
        #region Properties
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public ComponentType Component
        {
            get => GetProperty<ComponentType>();
            set => SetProperty(value);
        }

        public string Description
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The extended fields asked with ReaderTemplateFieldType (Description1, TEMPLATETYPE: the reader protocol
        /// whose readers take the template).
        /// </summary>
        public string Description1
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// int? lets a missing template type be null instead of being confused with type 0. Nothing
        /// here relates it to Description1.
        /// </summary>
        public int? TemplateType
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }
        #endregion
    }
}
