/*
 * Creates a site: the DTO's State is set to Added, it is serialized without namespaces and POSTed
 * to Sites/0 with the session key, and the int read from the reply is wrapped.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Sites
{
    internal class AddSiteRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly SiteDTO site;

        internal AddSiteRestCommand(Guid sdKey, SiteDTO site)
        {
            this.sdKey = sdKey;
            this.site = site;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The state must be set before SerializeWithoutNamespaces, and it stays Added on the
            // caller's object afterwards.
            site.State = "Added";
            var stream = SerializeWithoutNamespaces(site);
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("Sites/0")
                .ContentType("application/xml")
                .Post(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The body delegate serializes the same site again, so it shows the object as it is
            // when SelectResponse calls it.
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(site),
                response => RestResponse.Wrap(DeserializeWithoutNamespaces<int, int>(response.Stream)));
        }
    }
}
