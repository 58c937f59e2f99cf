/*
 * Fetches a card picture. The integer id is passed to Id() after the CardPictures endpoint,
 * pictureVersion goes out as a URL parameter next to the session key, and the GET reply is read as
 * a CommandResultDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCardPictureCommandQuery : ICommandQuery<CommandResultDto>
    {
        private readonly int id;
        /// <summary>
        /// Forwarded unchanged; no default is filled in here.
        /// </summary>
        private readonly string pictureVersion;

        public GetCardPictureCommandQuery(int id, string pictureVersion)
        {
            this.id = id;
            this.pictureVersion = pictureVersion;
        }

        public Task<CommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("CardPictures")
                                    .Id(id)
                                    .SessionKey(sessionKey)

                                    .UrlParameter("pictureVersion", this.pictureVersion)

                                    .Get().ToQuery().SendAsync<CommandResultDto>(cancellationToken);
        }
    }
}
