/*
 * Uploads an operator picture as a raw binary POST to OperatorPictures/{operatorId}, with the
 * stream length and a picture type from the extension as parameters. The command holds the
 * caller's stream but never disposes it. A completed response maps to RestCommandResult.Ok.
 */
using System;

using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

using ApplicationFramework.Web;

using Indeed.Query;

using Renvenor.Entrapass.SmartService.Entities;

namespace Renvenor.Entrapass.SmartService.Commands.Operators
{
    internal class SaveOperatorPictureRestCommand : BaseEntrapassRest<RestCommandResult>
    {
        private readonly Guid _sdKey;
        private readonly int _operatorId;
        private readonly Stream _streamImage;
        private readonly string _extension;

        internal SaveOperatorPictureRestCommand(Guid sdKey, int operatorId, Stream streamImage, string extension)
        {
            _sdKey = sdKey;
            _operatorId = operatorId;
            _streamImage = streamImage;
            _extension = extension;
        }

        internal override Task<RestCommandResult> Execute(CancellationToken ct, string endPoint)
        {
            // Rewinds first, so a stream already read, or sent by an earlier Execute, is posted
            // from its start. The stream must be seekable, since Seek and Length throw otherwise.
            _streamImage.Seek(0, SeekOrigin.Begin);
            // The length is formatted with the invariant culture, so 12345 is always sent as
            // "12345".
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("OperatorPictures/{0}", _operatorId)
                .ContentType("application/octet-stream")
                .Post(_streamImage)
                    .SessionKey(_sdKey)
                .Param("length", _streamImage.Length.ToString(CultureInfo.InvariantCulture))
                .Param("pictureType", GetPictureFormat(_extension))
                .CatchExceptions()
                .NoBuiltinCache();
            var query = builder.ToQuery();

            return SelectResponse(query, builder.Uri.ToString(),
                () => string.Empty, response => RestCommandResult.Ok);
        }
    }
}
