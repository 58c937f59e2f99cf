/*
 * Fetches HID Mobile Access user information for one card from HIDMobileAccessGetUserInformation
 * and reads the reply as HidServiceInformationDto. Like the global find query, it traces the
 * builder and adds CatchExceptions, which the card list queries do not.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Cards
{
    public class GetHidMobileAccessGetUserInformationRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string _cardId;
        /// <summary>
        /// Held as a string rather than a bool and sent verbatim, so the caller chooses its text
        /// form.
        /// </summary>
        private readonly string _includePartNumbers;

        public GetHidMobileAccessGetUserInformationRestQuery(
            Guid sdKey,
            string cardId,
            string includePartNumbers
            )
        {
            this.sdKey = sdKey;
            _cardId = cardId;
            _includePartNumbers = includePartNumbers;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var queryBuilder = QueryBuilder.Create(endPoint)
                                           .Endpoint("HIDMobileAccessGetUserInformation")
                                           .SessionKey(sdKey)
                                           .Param("cardID", _cardId)
                                           .Param("includePartNumbers", _includePartNumbers)
                                           .NoBuiltinCache()
                                           .CatchExceptions();
            Tracer.Write(queryBuilder);
            // The request and the URI string passed with it both come from this one builder.
            var request = queryBuilder.ToQuery();
            return SelectResponse(
                request,
                queryBuilder.Uri.ToString(),
                () => string.Empty,
                response =>
                {
                    return DeserializeWithoutNamespaces<HidServiceInformationDto, HidServiceInformationDto>(response.Stream);
                });
        }
    }
}
