/*
 * Represents one operator as a flat list row, with strings and nullable values suited to display
 * rather than the typed values of the full operator record. Every property reads and writes
 * through ModelBase's GetProperty and SetProperty.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Operators
{
    public class OperatorInfoFieldModel : ModelBase
    {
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

        public string Email
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string OperatorLoginName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string OperatorLanguage
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// A plain nullable bool here, while OperatorInfoModel types the same name as
        /// BooleanXmlSerializable?, so values copied between the two need converting.
        /// </summary>
        public bool? OperatorDisabled
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public string LdapUniqueId
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Technician
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Nullable, so an operator row can have no security level; SecurityLevelName holds the
        /// text that goes with it.
        /// </summary>
        public int? SecurityLevelId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Nullable like SecurityLevelId; WorkspaceName holds the text that goes with it.
        /// </summary>
        public int? WorkspaceId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The security level's description (the list shows it; the row gives its id).
        /// </summary>
        public string SecurityLevelName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The workspace's description (the list shows it; the row gives its id).
        /// </summary>
        public string WorkspaceName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
