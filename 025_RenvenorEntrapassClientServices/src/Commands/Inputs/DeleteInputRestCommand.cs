/*
 * Deletes an input with a DELETE to Inputs/{inputId} under the session key. No body is sent and
 * RestResponse.Empty is returned.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Inputs
{
    internal class DeleteInputRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string inputId;

        internal DeleteInputRestCommand(Guid sdKey, string inputId)
        {
            this.sdKey = sdKey;
            this.inputId = inputId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The id is a string placed into the path unchanged, so "15" targets Inputs/15.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Inputs/{0}", inputId)
                .Delete()
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // Nothing is sent, so the text paired with the URI is empty and the reply stream is
            // left unread.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
