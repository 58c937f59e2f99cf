/*
 * Deletes one KTES record by sending a DELETE to KTES/{0}, with the string ID placed into the path
 * and the caller's session key attached, and reads nothing back from the response.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Controllers
{
    internal class DeleteKTESRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string ktesId;

        internal DeleteKTESRestCommand(Guid sdKey, string ktesId)
        {
            this.sdKey = sdKey;
            this.ktesId = ktesId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("KTES/{0}", ktesId)
                .Delete()
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The text callback returns an empty string because no body stream is attached to the
            // DELETE. The response mapper ignores its argument and always yields
            // RestResponse.Empty.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
