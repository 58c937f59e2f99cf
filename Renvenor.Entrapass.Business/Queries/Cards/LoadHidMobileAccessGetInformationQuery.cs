/*
 * Wraps one request for a card's HID mobile access information. The constructor keeps the card id
 * and the includePartNumbers flag. Execute resolves the card service when it runs and sends both
 * values after the operator's SdKey taken from the stored context.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Queries;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Queries.Cards
{
    /// <summary>
    /// Loads a card's HID mobile access (HidServiceInformationDto), with the part numbers when
    /// includePartNumbers is "1"; a server error comes as the error.
    /// </summary>
    public class LoadHidMobileAccessGetInformationQuery : IAsyncQuery<RenvenorContext>
    {
        private readonly string cardId;
        /// <summary>
        /// This is a string flag, not a bool, and it is forwarded unchanged to the service call
        /// with no check here.
        /// </summary>
        private readonly string includePartNumbers;

        public LoadHidMobileAccessGetInformationQuery(RenvenorContext context, string cardId, string includePartNumbers)
        {
            Context = context;
            this.cardId = cardId;
            this.includePartNumbers = includePartNumbers;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<ICardService>().GetHidMobileAccessGetUserInformation(Context.Operator.SdKey, cardId, includePartNumbers).ErrorsAsExceptions();
        }
    }
}
