/*
 * Uploads picture data for a graphic background: the stream is the body of a Put to
 * GraphicBackgrounds, sent with the id, the session key and the length and pictureType URL
 * parameters, and the task yields ServiceCommandResultInfoDto.
 */
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class SetGraphicBackgroundCommandQuery : ICommandQuery<ServiceCommandResultInfoDto>
    {
        private readonly string id;
        /// <summary>
        /// Passed as text and never checked against the stream.
        /// </summary>
        private readonly string length;
        /// <summary>
        /// Only stored here and read when ExecuteAsync runs, so it must still be open then; this
        /// class never disposes it.
        /// </summary>
        private readonly Stream stream;
        private readonly string pictureType;

        public SetGraphicBackgroundCommandQuery(string id, string length, string pictureType, Stream stream)
        {
            this.id = id;
            this.length = length;
            this.pictureType = pictureType;
            this.stream = stream;
        }

        public Task<ServiceCommandResultInfoDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("GraphicBackgrounds")
                .Id(id)
                .SessionKey(sessionKey)
                .UrlParameter("length", length)
                .UrlParameter("pictureType", pictureType)
                .Put(stream)
                .ToQuery()
                .SendAsync<ServiceCommandResultInfoDto>(cancellationToken);
        }
    }
}
