namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways
{
    /// <summary>
    /// Defines a gateway Model.
    /// </summary>
    public class GatewayModel : ModelBase, IGatewayModel
    {

        /// <summary>
        /// Gets or sets the unique Id of the gateway.
        /// </summary>
        public int Id
        {
            get => GetProperty<int>(nameof(Id));
            set => SetProperty(value, nameof(Id));
        }

        /// <summary>
        /// Gets or sets the gateway name description.
        /// </summary>
        public string Description
        {
            get => GetProperty<string>(nameof(Description));
            set => SetProperty(value, nameof(Description));
        }

        /// <summary>
        /// Gets the component type.
        /// </summary>
        public ComponentType Component => ComponentType.Gsi;

        /// <summary>
        /// Gets or sets the gateway type.
        /// </summary>
        public GatewayType? GatewayType
        {
            get => GetProperty<GatewayType?>(nameof(GatewayType));
            set => SetProperty(value, nameof(GatewayType));
        }

        /// <summary>
        /// Gets a value indicating whether the gateway is multisite.
        /// </summary>
        public bool IsMultiSite => GatewayType == Gateways.GatewayType.Multisite;
    }
}
