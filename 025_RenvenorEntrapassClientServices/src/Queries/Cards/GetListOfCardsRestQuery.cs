/*
 * Requests a filtered, limited list of cards from the Cards path. The constructor stores the
 * filter, search text, count, starting index and value, and the field options. Execute copies each
 * of them into a named request parameter and passes the built query to SelectResponse. The reply
 * comes back as an ArrayOfSmartLinkDataRowDTO.
 */
using System;
using System.Globalization;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Cards
{
    internal class GetListOfCardsRestQuery : BaseEntrapassRest
    {
        /// <summary>
        /// Every value below is readonly and is sent unchanged as its own parameter. The instance
        /// therefore always describes one fixed page request.
        /// </summary>
        private readonly Guid sdKey;
        private readonly string filter;
        private readonly string contains;
        /// <summary>
        /// This is the only non-string input. It is turned into text when Execute runs, not in the
        /// constructor.
        /// </summary>
        private readonly int numberOfCards;
        private readonly string listIndex;
        private readonly string listStartValue;
        private readonly string extendedFields;
        private readonly string listFieldFilter;

        internal GetListOfCardsRestQuery(Guid sdKey, string filter, string contains, int numberOfCards, string listIndex, string listStartValue, string extendedFields, string listFieldFilter)
        {
            this.sdKey = sdKey;
            this.filter = filter;
            this.contains = contains;
            this.numberOfCards = numberOfCards;
            this.listIndex = listIndex;
            this.listStartValue = listStartValue;
            this.extendedFields = extendedFields;
            this.listFieldFilter = listFieldFilter;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // Parameter names are written here exactly as sent. Renaming one changes the query
            // string the server receives.
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("Cards")
                .SessionKey(sdKey)
                .Param("filter", filter)
                .Param("contains", contains)
                .Param("numberOfCards", numberOfCards.ToString(CultureInfo.InvariantCulture))
                .Param("listIndex", listIndex)
                .Param("listStartValue", listStartValue)
                .Param("extendedFields", extendedFields)
                .Param("listFieldFilter", listFieldFilter)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<ArrayOfSmartLinkDataRowDTO, ArrayOfSmartLinkDataRowDTO>(response.Stream));
        }
    }
}
