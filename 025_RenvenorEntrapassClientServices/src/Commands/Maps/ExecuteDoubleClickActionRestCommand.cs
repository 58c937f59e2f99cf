/*
 * Triggers the double-click action of a component on a map graphic with a bodiless PUT to
 * ExecuteDblClickAction. The graphic id, component id and time are passed as query parameters. The
 * reply stream is deserialized with int type arguments and wrapped.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Maps
{
    internal class ExecuteDoubleClickActionRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string graphicId;
        private readonly string componentId;
        /// <summary>
        /// Sent under the parameter name "temporaryOperationTime", not under this field's name. It
        /// is passed through as a string without parsing.
        /// </summary>
        private readonly string temporaryUnlockTime;

        internal ExecuteDoubleClickActionRestCommand(Guid sdKey, string graphicId, string componentId, string temporaryUnlockTime)
        {
            this.sdKey = sdKey;
            this.graphicId = graphicId;
            this.componentId = componentId;
            this.temporaryUnlockTime = temporaryUnlockTime;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("ExecuteDblClickAction")
                .Put()
                .SessionKey(sdKey)
                .Param("GraphicId", graphicId)
                .Param("ComponentId", componentId)
                .Param("temporaryOperationTime", temporaryUnlockTime)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // No body is sent, yet the reply is still read and wrapped.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Wrap(DeserializeWithoutNamespaces<int, int>(response.Stream)));
        }
    }
}
