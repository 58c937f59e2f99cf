/*
 * Removes one operator by sending a DELETE to OperatorInfos/{id} under the session key, and the
 * reply body is not read.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Client.Extension;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Operators
{
    public class DeleteOperatorRestCommand : BaseEntrapassRest
    {
        private readonly string operatorId;
        private readonly Guid sdKey;

        /// <summary>
        /// The argument order is session key first, then operator id, even though the fields are
        /// declared the other way round.
        /// </summary>
        internal DeleteOperatorRestCommand(Guid sdKey, string operatorId)
        {
            this.sdKey = sdKey;
            this.operatorId = operatorId;
        }

        public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The id string goes into the path unchanged. The request text passed to
            // SelectResponse is empty because no body is sent.
            IQueryBuilder qb = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("OperatorInfos/{0}", operatorId)
                .Delete()
                .SessionKey(this.sdKey)
                .CatchExceptions()
                .NoBuiltinCache();
            Tracer.Write(qb);
            IQuery query = qb.ToQuery();

            return SelectResponse(query, qb.Uri.ToString(), 
                //
                // Request
                //
                () => string.Empty,
                //
                // Response
                //
                response => RestResponse.Empty);
        }
    }
}
