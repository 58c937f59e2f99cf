/*
 * Saves an edited ControllerDTO by sending it as an XML PUT to Controllers/{ID} under the session
 * key. The DTO is first flagged Modified, then serialized without namespaces into the request
 * body, and the reply is reduced to RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Controllers
{
    internal class UpdateControllerRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly ControllerDTO controller;

        internal UpdateControllerRestCommand(Guid sdKey, ControllerDTO controller)
        {
            this.sdKey = sdKey;
            this.controller = controller;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The flag must be set before serializing, or the sent XML would lack it. Because this
            // mutates the caller's object, the DTO stays Modified after the call returns.
            controller.State = "Modified";
            var stream = SerializeWithoutNamespaces(controller);
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Controllers/{0}", controller.ID)
                .ContentType("application/xml")
                .Put(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The lambda serializes the same, already flagged DTO again, and only runs if
            // SelectResponse invokes it.
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(controller),
                response => RestResponse.Empty);
        }
    }
}
