namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Relays
{
    public class RelayModel : ModelBase
    {
        public int GraphicId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public int VideoViewId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public bool Defined
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string PrimaryName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string SecondaryName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string OperationMode
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkEnergizeSchedule
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ActivationPeriod
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkDeactivateSchedule
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string KtType
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Comment
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public StateType State
        {
            get => GetProperty<StateType>();
            set => SetProperty(value);
        }

        public int ParentId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string FkDeactivateScheduleAllowExtended
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FkEnergizeScheduleAllowExtended
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
