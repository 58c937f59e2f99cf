/*
 * One invitation listed under HidUserInformationModel.UserInvitations, with a string Id,
 * InvitationCode and Status, the Sent and ExpirationDate values, and the shared session and state.
 */
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards.Hid
{
    public class HidUserInvitationModel : ModelBase
    {
        public string Id { get => GetProperty<string>(); set => SetProperty(value); }

        public string InvitationCode { get => GetProperty<string>(); set => SetProperty(value); }

        public string Status { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// Sent and ExpirationDate are strings, not DateTime, so nothing here parses or compares
        /// them; a caller checking expiry must parse the text itself.
        /// </summary>
        public string Sent { get => GetProperty<string>(); set => SetProperty(value); }

        public string ExpirationDate { get => GetProperty<string>(); set => SetProperty(value); }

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
