/*
 * Sends an operator's spaces to the server as an XML PUT to OperatorSpaces/{targetOperatorId},
 * with the session key, and gives back RestResponse.Empty. The DTO is serialized once into the
 * request stream. It is serialized again into a string only when SelectResponse calls the body
 * delegate, so that string shows the object as it is at that moment.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.OperatorSpaces
{
    internal class UpdateOperatorSpacesRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string targetOperatorId;
        private readonly OperatorSpacesDTO operatorSpaces;

        internal UpdateOperatorSpacesRestCommand(Guid sdKey, string targetOperatorId, OperatorSpacesDTO operatorSpaces)
        {
            this.sdKey = sdKey;
            this.targetOperatorId = targetOperatorId;
            this.operatorSpaces = operatorSpaces;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The stream is built before the builder because Put takes the finished stream. No
            // State value is set here, unlike the relay, schedule, site and tenant commands.
            var stream = SerializeWithoutNamespaces(operatorSpaces);
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("OperatorSpaces/{0}", targetOperatorId)
                .ContentType("application/xml")
                .Put(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(operatorSpaces),
                response => RestResponse.Empty);
        }
    }
}
