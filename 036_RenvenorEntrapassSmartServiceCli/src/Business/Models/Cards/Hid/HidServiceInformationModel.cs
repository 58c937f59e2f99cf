/*
 * Wraps a HidMobileAccessModel, from which the part numbers and the user information, and through
 * the user its invitations, containers and credentials, are reached; Id is optional (int?), and
 * Session and State ride along as in the other Hid models.
 */
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards.Hid
{
    public class HidServiceInformationModel : ModelBase
    {
        public HidMobileAccessModel MobileAccess
        {
            get => GetProperty<HidMobileAccessModel>();
            set => SetProperty(value);
        }

        public int? Id
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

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
