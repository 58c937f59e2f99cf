/*
 * Fields for one access level row, each property read and written through ModelBase's GetProperty
 * and SetProperty rather than its own backing field.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels
{
    public class AccessLevelFieldModel : ModelBase
    {
        public int? GatewaySiteId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public bool? AllValid
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Id and Object are plain int, unlike the nullable site, parent and connection ids, so
        /// they never hold null.
        /// </summary>
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public int Object
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string Description
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// These are three separate description strings, with Description2 declared before
        /// Description1, and nothing here links their values.
        /// </summary>
        public string Description2
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Description1
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// ParentId, SiteId and ConnectionId are nullable, so a caller must check HasValue before
        /// reading Value.
        /// </summary>
        public int? ParentId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? SiteId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? ConnectionId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }
    }
}
