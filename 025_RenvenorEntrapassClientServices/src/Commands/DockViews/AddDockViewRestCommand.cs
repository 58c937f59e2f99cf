/*
 * Creates a dock view by POSTing the DockViewInfo as namespace-free XML under the session key. It
 * is the only command here whose reply is parsed: an int is read from the response stream and
 * wrapped in a RestResponse.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.DockViews
{
    internal class AddDockViewRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly DockViewInfo dockView;

        internal AddDockViewRestCommand(Guid sdKey, DockViewInfo dockView)
        {
            this.sdKey = sdKey;
            this.dockView = dockView;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var stream = SerializeWithoutNamespaces(dockView);
            // The path is the fixed literal DockViews/0 and takes no ID from dockView, whereas the
            // update command formats DockViewId into it.
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("DockViews/0")
                .ContentType("application/xml")
                .Post(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The response stream is deserialized as an int and passed to RestResponse.Wrap rather
            // than being discarded.
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(dockView),
                response => RestResponse.Wrap(DeserializeWithoutNamespaces<int, int>(response.Stream)));
        }
    }
}
