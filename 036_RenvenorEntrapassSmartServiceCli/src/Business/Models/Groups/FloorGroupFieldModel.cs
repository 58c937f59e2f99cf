namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Groups
{
    /// <summary>
    /// Defines a floor group model with its additional fields.
    /// </summary>
    public class FloorGroupFieldModel : ModelBase, IComponent
    {
        /// <summary>
        /// Gets or sets the Id of the floor group.
        /// </summary>
        public int Id
        {
            // Id is the only non-nullable value here; the rest stay null unless their extra field
            // was requested.
            get => GetProperty<int>(nameof(Id));
            set => SetProperty(value, nameof(Id));
        }

        /// <summary>
        /// Gets the component type.
        /// </summary>
        public ComponentType Component => ComponentType.FloorGroup;

        /// <summary>
        /// Gets or sets the Id of the cluster to which the group belongs.
        /// </summary>
        public int? SiteId
        {
            get => GetProperty<int?>(nameof(SiteId));
            set => SetProperty(value, nameof(SiteId));
        }

        /// <summary>
        /// Gets or sets the Id of the gateway inside cluster which communicate with floor group.
        /// </summary>
        public int? GatewayId
        {
            get => GetProperty<int?>(nameof(GatewayId));
            set => SetProperty(value, nameof(GatewayId));
        }


        /// <summary>
        /// Gets or sets the Id of the parent connection inside gateway or cluster.
        /// </summary>
        public int? ConnectionId
        {
            get => GetProperty<int?>(nameof(ConnectionId));
            set => SetProperty(value, nameof(ConnectionId));
        }

        /// <summary>
        /// Gets or sets the floor group description.
        /// </summary>
        public string Description
        {
            get => GetProperty<string>(nameof(Description));
            set => SetProperty(value, nameof(Description));
        }

        /// <summary>
        /// Gets or sets the first description of floor group.
        /// </summary>
        public string Description1
        {
            get => GetProperty<string>(nameof(Description1));
            set => SetProperty(value, nameof(Description1));
        }

        /// <summary>
        /// Gets or sets the second description of floor group.
        /// </summary>
        public string Description2
        {
            get => GetProperty<string>(nameof(Description2));
            set => SetProperty(value, nameof(Description2));
        }

        /// <summary>
        /// Gets or sets all valid flags. 
        /// </summary>
        public bool? AllValid
        {
            get => GetProperty<bool?>(nameof(AllValid));
            set => SetProperty(value, nameof(AllValid));
        }

        /// <summary>
        /// Gets or sets the items count number.
        /// </summary>
        public int? ItemCount
        {
            get => GetProperty<int?>(nameof(ItemCount));
            set => SetProperty(value, nameof(ItemCount));
        }
    }
}
