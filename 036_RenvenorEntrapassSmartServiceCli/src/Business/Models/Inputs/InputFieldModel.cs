namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs
{
    public class InputFieldModel : ModelBase, IComponent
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

        public int? InputNumber
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public NormalConditions? InputCondition
        {
            get => GetProperty<NormalConditions?>();
            set => SetProperty(value);
        }

        public CommissioningStates CommissioningState
        {
            get => GetProperty<CommissioningStates>();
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

        public bool? ExternalDoor
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public ComponentType Component
        {
            get => GetProperty<ComponentType>();
            set => SetProperty(value);
        }
    }
}
