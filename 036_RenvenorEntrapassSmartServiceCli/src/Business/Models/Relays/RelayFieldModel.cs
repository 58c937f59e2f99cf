namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Relays
{
    public class RelayFieldModel : ModelBase, IComponent
    {
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string Description
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Description1
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Description2
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public CommissioningStates CommissioningState
        {
            get => GetProperty<CommissioningStates>();
            set => SetProperty(value);
        }

        public OperationModes OperationMode
        {
            get => GetProperty<OperationModes>();
            set => SetProperty(value);
        }

        public int? ControllerId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? SiteId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public StateType? State
        {
            get => GetProperty<StateType?>();
            set => SetProperty(value);
        }

        public int? GatewayId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? ConnectionId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public ComponentType Component
        {
            get => GetProperty<ComponentType>();
            set => SetProperty(value);
        }
    }
}
