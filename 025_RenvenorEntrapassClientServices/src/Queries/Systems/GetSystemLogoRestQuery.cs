/*
 * Fetches the system logo as a byte stream. The fixed "SystemLogo" path is requested with the
 * session key, and the response goes through GetBytesFromBase64Response with "ImageBuffer" before
 * being wrapped in a MemoryStream positioned at 0.
 */
using System;
using System.IO;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Systems
{
    internal class GetSystemLogoRestQuery : BaseEntrapassRest
    {
        /// <summary>
        /// This is the only state. No id is needed, since the path is a single fixed resource.
        /// </summary>
        private readonly Guid sdKey;

        internal GetSystemLogoRestQuery(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("SystemLogo")
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Wrap(new MemoryStream(GetBytesFromBase64Response(response, "ImageBuffer"))));
        }
    }
}
