using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards.Hid
{
    public class HidCredentialContainerModel : ModelBase
    {
        public OperatorSessionDto Session
        {
            get => GetProperty<OperatorSessionDto>();
            set => SetProperty(value);
        }

        public DataComponentState State
        {
            get => GetProperty<DataComponentState>();
            set => SetProperty(value);
        }
    }
}
