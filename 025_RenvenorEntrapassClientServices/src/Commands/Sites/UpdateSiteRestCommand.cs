/*
 * Saves changes to a site: State becomes Modified, the DTO is serialized to XML and PUT to
 * Sites/{ID} with the session key, and the reply maps to RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Sites
{
    internal class UpdateSiteRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly SiteDTO site;

        internal UpdateSiteRestCommand(Guid sdKey, SiteDTO site)
        {
            this.sdKey = sdKey;
            this.site = site;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // This runs before serializing so the PUT body carries Modified, and it changes the
            // caller's object. site.ID must identify the existing site, since it forms the path.
            site.State = "Modified";
            var stream = SerializeWithoutNamespaces(site);
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Sites/{0}", site.ID)
                .ContentType("application/xml")
                .Put(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(site),
                response => RestResponse.Empty);
        }
    }
}
