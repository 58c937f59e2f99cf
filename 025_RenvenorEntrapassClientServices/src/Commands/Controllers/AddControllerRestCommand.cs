/*
 * Creates a controller under a site. The ControllerDTO is flagged as added, serialized to
 * namespace-free XML and POSTed with the session key, and the reply is deserialized with the int,
 * int overload and wrapped.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Controllers
{
    internal class AddControllerRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly ControllerDTO controller;
        /// <summary>
        /// siteId names the site the new controller joins and fills the path, so a siteId of 7
        /// posts to Controllers/7.
        /// </summary>
        private readonly string siteId;

        internal AddControllerRestCommand(Guid sdKey, ControllerDTO controller, string siteId)
        {
            this.sdKey = sdKey;
            this.controller = controller;
            this.siteId = siteId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // This is set before serializing so the flag travels in the XML, and it changes the
            // caller's DTO too.
            controller.State = "Added";
            var stream = SerializeWithoutNamespaces(controller);
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Controllers/{0}", siteId)
                .ContentType("application/xml")
                .Post(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(controller),
                response => RestResponse.Wrap(DeserializeWithoutNamespaces<int, int>(response.Stream)));
        }
    }
}
