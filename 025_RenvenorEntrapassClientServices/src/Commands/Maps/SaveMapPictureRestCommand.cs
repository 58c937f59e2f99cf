/*
 * Uploads a background picture for a graphic by PUTting the raw image stream as
 * application/octet-stream to GraphicBackgrounds/{graphicId}. The byte length and the picture type
 * go along as query parameters. The result is RestResponse.Empty.
 */
using System;
using System.Globalization;
using System.IO;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Maps
{
    internal class SaveMapPictureRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// The stream must support Length, which is read while the query is built. A non-seekable
        /// stream makes that read throw NotSupportedException.
        /// </summary>
        private readonly Stream imageStream;
        /// <summary>
        /// Forwarded verbatim as "pictureType". It is not normalised or validated here.
        /// </summary>
        private readonly string extension;
        private readonly string graphicId;

        internal SaveMapPictureRestCommand(Guid sdKey, Stream imageStream, string extension, string graphicId)
        {
            this.sdKey = sdKey;
            this.imageStream = imageStream;
            this.extension = extension;
            this.graphicId = graphicId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("GraphicBackgrounds/{0}", graphicId)
                .ContentType("application/octet-stream")
                .Put(imageStream)
                .SessionKey(sdKey)
                .Param("length", imageStream.Length.ToString(CultureInfo.InvariantCulture))
                .Param("pictureType", extension)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The binary body is not turned into text, so an empty string is paired with the URI.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
