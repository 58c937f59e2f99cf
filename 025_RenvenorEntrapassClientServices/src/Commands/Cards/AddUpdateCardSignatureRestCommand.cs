/*
 * Uploads a card signature image as a raw octet-stream POST to the path of the card id. The byte
 * length and the extension are sent as query parameters, and the reply maps to RestResponse.Empty.
 */
using System;
using System.Globalization;
using System.IO;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Cards
{
    internal class AddUpdateCardSignatureRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// The caller owns this stream, and nothing here disposes it. The stream must support
        /// Length, which throws NotSupportedException on streams that cannot seek.
        /// </summary>
        private readonly Stream imageStream;
        private readonly string cardId;
        private readonly string extension;

        internal AddUpdateCardSignatureRestCommand(Guid sdKey, Stream imageStream, string cardId, string extension)
        {
            this.sdKey = sdKey;
            this.imageStream = imageStream;
            this.cardId = cardId;
            this.extension = extension;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("CardSignatures/{0}", cardId)
                .ContentType("application/octet-stream")
                .Post(imageStream)
                .SessionKey(sdKey)
                .Param("length", imageStream.Length.ToString(CultureInfo.InvariantCulture))
                .Param("pictureType", extension)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
