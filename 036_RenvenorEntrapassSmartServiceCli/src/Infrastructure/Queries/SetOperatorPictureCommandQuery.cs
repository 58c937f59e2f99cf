/*
 * Uploads picture data for one operator. The id follows the OperatorPictures endpoint through
 * Id(), length and pictureType go as URL parameters, and the stream is handed to Post as the body,
 * with the reply read as ServiceCommandResultInfoDto.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class SetOperatorPictureCommandQuery : ICommandQuery<ServiceCommandResultInfoDto>
    {
        private readonly string id;
        /// <summary>
        /// length is a string passed through unchanged, and nothing here checks it against the
        /// stream's actual size.
        /// </summary>
        private readonly string length;
        private readonly string pictureType;
        /// <summary>
        /// The stream is stored but never disposed by this class, so the caller keeps ownership of
        /// it.
        /// </summary>
        private readonly Stream stream;

        public SetOperatorPictureCommandQuery(string id, string length, string pictureType, Stream stream)
        {
            this.id = id;
            this.length = length;
            this.pictureType = pictureType;
            this.stream = stream;
        }


        public Task<ServiceCommandResultInfoDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return
                QueryBuilder.Create(system.Uri)
                            .Endpoint("OperatorPictures")
                            .Id(id)
                            .SessionKey(sessionKey)
                            .UrlParameter("length", length)
                            .UrlParameter("pictureType", pictureType)
                            .Post(stream)
                            .ToQuery()
                            .SendAsync<ServiceCommandResultInfoDto>(cancellationToken);
        }
    }
}
