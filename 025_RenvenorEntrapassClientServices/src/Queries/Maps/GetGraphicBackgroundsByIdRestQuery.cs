/*
 * Fetches the background image of one graphic and returns it as a byte stream rather than a DTO.
 * graphicId selects the resource in the path. The selector passes the response to
 * GetBytesFromBase64Response with "ImageBuffer" and wraps the returned bytes in a MemoryStream.
 */
using System;
using System.IO;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Maps
{
    internal class GetGraphicBackgroundsByIdRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string graphicId;

        internal GetGraphicBackgroundsByIdRestQuery(Guid sdKey, string graphicId)
        {
            this.sdKey = sdKey;
            this.graphicId = graphicId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("GraphicBackGrounds/{0}", graphicId)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // A MemoryStream built over a byte array starts at position 0, so no rewind is needed
            // here, unlike a stream that was filled by CopyTo.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Wrap(new MemoryStream(GetBytesFromBase64Response(response, "ImageBuffer"))));
        }
    }
}
