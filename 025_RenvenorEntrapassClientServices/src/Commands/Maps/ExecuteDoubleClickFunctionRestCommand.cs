/*
 * Runs a double-click function on a component with a bodiless PUT to ExecuteDblClickFunction. The
 * component id, the double-click code and the time are passed as query parameters, and the reply
 * is deserialized with int type arguments and wrapped. Unlike ExecuteDoubleClickActionRestCommand,
 * no graphic id is sent.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Maps
{
    internal class ExecuteDoubleClickFunctionRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string componentId;
        /// <summary>
        /// Sent as the "DoubleClick" parameter, unchanged.
        /// </summary>
        private readonly string doubleClickCode;
        /// <summary>
        /// Sent under the name "temporaryOperationTime", as in the action command.
        /// </summary>
        private readonly string temporaryUnlockTime;

        internal ExecuteDoubleClickFunctionRestCommand(Guid sdKey, string componentId, string doubleClickCode, string temporaryUnlockTime)
        {
            this.sdKey = sdKey;
            this.componentId = componentId;
            this.doubleClickCode = doubleClickCode;
            this.temporaryUnlockTime = temporaryUnlockTime;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("ExecuteDblClickFunction")
                .Put()
                .SessionKey(sdKey)
                .Param("ComponentId", componentId)
                .Param("DoubleClick", doubleClickCode)
                .Param("temporaryOperationTime", temporaryUnlockTime)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The paired text is empty because the PUT has no body, but the response stream is
            // parsed.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Wrap(DeserializeWithoutNamespaces<int, int>(response.Stream)));
        }
    }
}
