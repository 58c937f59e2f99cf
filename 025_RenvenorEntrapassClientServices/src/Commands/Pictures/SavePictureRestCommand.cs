/*
 * Uploads an image as a raw application/octet-stream POST to a path built from endpointFormat and
 * the id. The stream's byte length and the picture type are added as query parameters. A
 * successful reply carries no result and maps to RestResponse.Empty.
 */
using System;
using System.Globalization;
using System.IO;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Pictures
{
    internal class SavePictureRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// The stream is posted as given and its Length is read while the query is built, so it
        /// must be a stream that supports Length, such as a seekable one. Nothing in this class
        /// rewinds or disposes it.
        /// </summary>
        private readonly Stream imageStream;
        private readonly string cardId;
        private readonly string extension;
        private readonly string endpointFormat;

        /// <summary>
        /// endpointFormat: where the picture goes, a card's by default (an operator's is
        /// OperatorPictures/{0}).
        /// </summary>
        internal SavePictureRestCommand(Guid sdKey, Stream imageStream, string cardId, string extension, string endpointFormat = "CardPictures/{0}")
        {
            this.sdKey = sdKey;
            this.imageStream = imageStream;
            this.cardId = cardId;
            this.extension = extension;
            this.endpointFormat = endpointFormat;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // cardId fills the {0} slot of endpointFormat, so "42" with the default format gives
            // CardPictures/42. Length is formatted with the invariant culture so the digits never
            // depend on the machine's locale.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint(endpointFormat, cardId)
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
