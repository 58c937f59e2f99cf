/*
 * Retrieves a card signature. The integer id narrows the CardSignatures endpoint, pictureVersion
 * and the session key go with the GET, and the reply is read as a CommandResultDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCardSignatureCommandQuery : ICommandQuery<CommandResultDto>
    {
        private readonly int id;
        /// <summary>
        /// Named pictureVersion here too, and sent under that same URL parameter name.
        /// </summary>
        private readonly string pictureVersion;

        public GetCardSignatureCommandQuery(int id, string pictureVersion)
        {
            this.id = id;
            this.pictureVersion = pictureVersion;
        }

        /// <summary>
        /// Builds the same chain as GetCardPictureCommandQuery and differs only in the endpoint
        /// name.
        /// </summary>
        public Task<CommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("CardSignatures")
                                    .Id(id)
                                    .SessionKey(sessionKey)

                                    .UrlParameter("pictureVersion", this.pictureVersion)

                                    .Get().ToQuery().SendAsync<CommandResultDto>(cancellationToken);
        }
    }
}
