/*
 * Asks the server to apply an action code to one panel component. It does this with a body-less
 * PUT to ExecuteActionPanelComponent, carrying both numbers as named parameters.
 */
using System;
using System.Globalization;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Client.Extension;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Intrusions
{
    public class ExecuteActionPanelComponentRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly int panelComponentId;
        private readonly int operationCode;

        /// <summary>
        /// Neither number is range-checked here, and the operation code is passed through
        /// unchanged.
        /// </summary>
        internal ExecuteActionPanelComponentRestCommand(Guid sdKey, int panelComponentId, int operationCode)
        {
            this.sdKey = sdKey;
            this.panelComponentId = panelComponentId;
            this.operationCode = operationCode;
        }

        public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // Both integers are formatted with the invariant culture, so the parameter text is
            // plain digits whatever the thread culture. For example, component 7 with action 3
            // gives PanelComponentID=7 and ActionValue=3.
            IQueryBuilder qb = QueryBuilder.Create(endPoint)
                .Endpoint("ExecuteActionPanelComponent")                
                .Put()
                .Param("PanelComponentID", panelComponentId.ToString(CultureInfo.InvariantCulture))
                .Param("ActionValue", operationCode.ToString(CultureInfo.InvariantCulture))
                .SessionKey(sdKey)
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
