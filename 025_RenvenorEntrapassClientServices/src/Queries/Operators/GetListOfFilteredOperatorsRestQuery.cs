/*
 * Fetches the operator list from the OperatorInfos endpoint under the sdKey session, sending
 * filter, contains and listIndex as parameters, and deserializes the reply into an
 * ArrayOfSmartLinkDataRowDTO. The constructor fixes all the values. Execute builds the query,
 * writes it to Tracer, then hands it to SelectResponse with a selector that reads the response
 * stream.
 */
using Indeed.Query;
using Renvenor.Entrapass.Client.Services.Commands;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using System;

namespace Renvenor.Entrapass.Client.Services.Queries.Operators
{
    public class GetListOfFilteredOperatorsRestQuery : BaseEntrapassRest
    {
        private readonly string contains;
        private readonly string filter;
        private readonly string listIndex;
        private readonly Guid sdKey;

        public GetListOfFilteredOperatorsRestQuery(Guid sdKey, string filter, string contains, string listIndex)
        {
            this.sdKey = sdKey;
            this.filter = filter;
            // A null or empty contains is replaced by "0", so the contains parameter always
            // carries a value. A value such as "abc" is kept as it is.
            this.contains = string.IsNullOrEmpty(contains) ? "0" : contains;
            this.listIndex = listIndex;
        }

        public override Indeed.IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> Execute(string endPoint)
        {
            var q = QueryBuilder.Create(endPoint)
            .Endpoint("OperatorInfos")
            .SessionKey(sdKey)
            .Param("filter", filter)
            .Param("contains", contains)
            .Param("listIndex", listIndex)
            .NoBuiltinCache()
            .CatchExceptions();

            Tracer.Write(q);

            return
                SelectResponse(q.ToQuery(),
                               q.Uri.ToString(),
                               () => string.Empty,
                               response => BaseEntrapassRest.DeserializeWithoutNamespaces<ArrayOfSmartLinkDataRowDTO, ArrayOfSmartLinkDataRowDTO>(response.Stream));
        }
    }
}
