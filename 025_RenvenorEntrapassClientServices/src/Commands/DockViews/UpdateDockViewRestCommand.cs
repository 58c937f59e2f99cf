/*
 * Saves changes to an existing dock view by PUTting the DockViewInfo as namespace-free XML to
 * DockViews/{DockViewId} under the session key. No state flag is set first, unlike the DTO
 * updates, and the reply is discarded.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.DockViews
{
    internal class UpdateDockViewRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly DockViewInfo dockView;

        internal UpdateDockViewRestCommand(Guid sdKey, DockViewInfo dockView)
        {
            this.sdKey = sdKey;
            this.dockView = dockView;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var stream = SerializeWithoutNamespaces(dockView);
            // DockViewId chooses the resource, so a DockViewInfo whose ID does not match a stored
            // view targets a different path.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("DockViews/{0}", dockView.DockViewId)
                .ContentType("application/xml")
                .Put(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(dockView),
                response => RestResponse.Empty);
        }
    }
}
