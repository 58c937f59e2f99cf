/*
 * Describes one credential container: a numeric Id, its Status, Manufacturer and Model as free
 * text, and the OperatorSessionDto and DataComponentState from the queries layer that every Hid
 * model carries beside its data. HidUserInformationModel lists these containers, and
 * HidMobileCredentialModel points back to the one a credential sits in.
 */
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards.Hid
{
    public class HidCredentialContainerModel : ModelBase
    {
        public int Id { get => GetProperty<int>(); set => SetProperty(value); }

        public string Status { get => GetProperty<string>(); set => SetProperty(value); }

        public string Manufacturer { get => GetProperty<string>(); set => SetProperty(value); }

        public string Model { get => GetProperty<string>(); set => SetProperty(value); }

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
