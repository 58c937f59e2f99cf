/*
 * Describes one user with a numeric Id, an ExternalId, names, email and status, and gathers the
 * user's invitations, credential containers and mobile credentials as three separate sequences.
 * The sequences are not nested in one another: a credential names its container through
 * HidMobileCredentialModel.CredentialContainer, so finding the credentials of a container means
 * matching across the two lists. Like the other Hid models it also carries the operator session
 * and a DataComponentState.
 */
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards.Hid
{
    public class HidUserInformationModel : ModelBase
    {
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string Status
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// ExternalId is a string kept next to the numeric Id, so the user has two identifiers of
        /// different types that must not be mixed up.
        /// </summary>
        public string ExternalId
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string FamilyName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string GivenName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Email
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public IEnumerable<HidUserInvitationModel> UserInvitations
        {
            get => GetProperty<IEnumerable<HidUserInvitationModel>>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Containers and credentials are exposed as flat IEnumerable sequences; through these
        /// properties they cannot be indexed or edited in place, so a change means assigning a new
        /// sequence.
        /// </summary>
        public IEnumerable<HidCredentialContainerModel> CredentialContainers
        {
            get => GetProperty<IEnumerable<HidCredentialContainerModel>>();
            set => SetProperty(value);
        }

        public IEnumerable<HidMobileCredentialModel> MobileCredentials
        {
            get => GetProperty<IEnumerable<HidMobileCredentialModel>>();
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
