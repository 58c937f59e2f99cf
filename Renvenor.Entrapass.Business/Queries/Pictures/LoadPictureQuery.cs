/*
 * Fetches one card's picture by its card id through the picture service, sent under the context
 * operator's SdKey, with a server error raised as the error of the async result.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Queries;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Queries.Pictures
{
    /// <summary>
    /// Loads a card's picture (a ValueRestResponse of its bytes); a server error comes as the error.
    /// </summary>
    public class LoadPictureQuery : IAsyncQuery<RenvenorContext>
    {
        private readonly string cardId;

        /// <summary>
        /// The card id is kept as given, null or empty included, and is only used when Execute
        /// runs.
        /// </summary>
        public LoadPictureQuery(string cardId, RenvenorContext context)
        {
            Context = context;
            this.cardId = cardId;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            // Nothing is cached: each Execute makes a new request, and the context's operator is
            // read at that time, not at construction.
            return ServiceProvider.Instance.Resolve<IPictureService>().GetPicture(Context.Operator.SdKey, cardId).ErrorsAsExceptions();
        }
    }
}
