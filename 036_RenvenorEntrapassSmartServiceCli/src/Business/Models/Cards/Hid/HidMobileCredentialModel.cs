/*
 * One mobile credential: its numeric Id, the formatted and reference card numbers, part number
 * name and Status as strings, and the HidCredentialContainerModel it belongs to.
 * HidUserInformationModel holds credentials and containers in two separate lists, and the
 * CredentialContainer property here is what ties a credential to its container.
 */
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards.Hid
{
    public class HidMobileCredentialModel : ModelBase
    {
        public int Id { get => GetProperty<int>(); set => SetProperty(value); }

        /// <summary>
        /// Card numbers are strings, so leading zeros and any formatting characters are kept and no
        /// integer range limits them.
        /// </summary>
        public string FormattedCardNumber { get => GetProperty<string>(); set => SetProperty(value); }

        public string PartNumberName { get => GetProperty<string>(); set => SetProperty(value); }

        public string Status { get => GetProperty<string>(); set => SetProperty(value); }

        public string ReferenceCardNumber { get => GetProperty<string>(); set => SetProperty(value); }

        public HidCredentialContainerModel CredentialContainer { get => GetProperty<HidCredentialContainerModel>(); set => SetProperty(value); }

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
