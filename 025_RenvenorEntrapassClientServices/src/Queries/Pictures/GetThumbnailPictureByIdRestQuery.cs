/*
 * Fetches a card's thumbnail image by card id and returns it as a byte stream. It differs from the
 * full picture query only in its "CardThumbnails/{0}" path. The body goes through
 * GetBytesFromBase64Response with "ImageBuffer", and the bytes are wrapped in a MemoryStream.
 */
using System;
using System.IO;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Pictures
{
    internal class GetThumbnailPictureByIdRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string cardId;

        internal GetThumbnailPictureByIdRestQuery(Guid sdKey, string cardId)
        {
            this.sdKey = sdKey;
            this.cardId = cardId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("CardThumbnails/{0}", cardId)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The selector returns a stream, not a DTO, so callers read image bytes from the
            // wrapped response instead of deserialized fields.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Wrap(new MemoryStream(GetBytesFromBase64Response(response, "ImageBuffer"))));
        }
    }
}
