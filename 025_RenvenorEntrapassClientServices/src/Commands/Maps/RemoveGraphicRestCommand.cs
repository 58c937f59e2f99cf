/*
 * Removes a map graphic with a DELETE to Graphics/{graphicId} under the session key. It returns
 * RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Maps
{
    internal class RemoveGraphicRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string graphicId;

        internal RemoveGraphicRestCommand(Guid sdKey, string graphicId)
        {
            this.sdKey = sdKey;
            this.graphicId = graphicId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The graphic id string is placed into the path as given, so "6" targets Graphics/6.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Graphics/{0}", graphicId)
                .Delete()
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // There is no body to pair with the URI and no reply to read.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
