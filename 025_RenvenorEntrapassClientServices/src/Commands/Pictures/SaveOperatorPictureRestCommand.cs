using System;
using System.Globalization;
using System.IO;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Pictures
{
    /// <summary>
    /// Saves an operator's picture where GetOperatorPicture reads it (OperatorPictures/{id}).
    /// </summary>
    internal class SaveOperatorPictureRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly Stream imageStream;
        private readonly string operatorId;
        private readonly string extension;

        internal SaveOperatorPictureRestCommand(Guid sdKey, Stream imageStream, string operatorId, string extension)
        {
            this.sdKey = sdKey;
            this.imageStream = imageStream;
            this.operatorId = operatorId;
            this.extension = extension;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("OperatorPictures/{0}", operatorId)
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
