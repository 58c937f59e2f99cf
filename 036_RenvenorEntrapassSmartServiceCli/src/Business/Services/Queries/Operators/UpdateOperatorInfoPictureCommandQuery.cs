/*
 * Uploads an operator picture. ExecuteAsync POSTs the stream to OperatorPictures under the
 * operator id and reads a ServiceCommandResultInfo back. The session key, the stream length and a
 * picture format derived from the extension go along as query parameters.
 */
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Operators
{
    public class UpdateOperatorInfoPictureCommandQuery : ICommandQuery<ServiceCommandResultInfo>
    {
        private readonly ISystemBase system;
        private readonly int operatorId;
        private readonly Stream picture;
        private readonly string extension;

        public UpdateOperatorInfoPictureCommandQuery(ISystemBase system, int operatorId, Stream picture, string extension)
        {
            this.system = system;
            this.operatorId = operatorId;
            this.picture = picture;
            this.extension = extension;
        }

        public Task<ServiceCommandResultInfo> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("OperatorPictures")
                .Id(operatorId)
                .UrlParameter("sdkey", sessionKey)
                .UrlParameter("length", picture.Length)
                .UrlParameter("pictureType", PictureType.GetPictureFormat(extension))
                .Post(picture)
                .ToQuery()
                .SendAsync<ServiceCommandResultInfo>(cancellationToken);
        }
    }
}
