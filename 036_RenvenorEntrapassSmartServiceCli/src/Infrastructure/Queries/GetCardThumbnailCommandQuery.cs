/*
 * Fetches a card thumbnail. It sends a GET to CardThumbnails, narrowed by the integer id and sent
 * with the session key and the pictureVersion URL parameter, and returns its reply as a
 * CommandResultDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCardThumbnailCommandQuery : ICommandQuery<CommandResultDto>
    {
        private readonly int id;
        /// <summary>
        /// Passed as a string and never parsed.
        /// </summary>
        private readonly string pictureVersion;

        public GetCardThumbnailCommandQuery(int id, string pictureVersion)
        {
            this.id = id;
            this.pictureVersion = pictureVersion;
        }

        /// <summary>
        /// Differs from GetCardPictureCommandQuery and GetCardSignatureCommandQuery only in the
        /// endpoint name.
        /// </summary>
        public Task<CommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("CardThumbnails")
                                    .Id(id)
                                    .SessionKey(sessionKey)

                                    .UrlParameter("pictureVersion", this.pictureVersion)

                                    .Get().ToQuery().SendAsync<CommandResultDto>(cancellationToken);
        }
    }
}
