/*
 * Requests an operator's picture with a GET on OperatorPictures for the given numeric id. It adds
 * the session key and a pictureVersion URL parameter and reads the reply as a CommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetOperatorPictureCommandQuery : ICommandQuery<CommandResultDto>
    {
        private readonly int id;
        private readonly string pictureVersion;

        public GetOperatorPictureCommandQuery(int id, string pictureVersion)
        {
            this.id = id;
            this.pictureVersion = pictureVersion;
        }

        /// <summary>
        /// The reply is typed as CommandResultDto, not as the ServiceCommandResultDto the delete
        /// queries return.
        /// </summary>
        public Task<CommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("OperatorPictures")
                .Id(id)
                .SessionKey(sessionKey)                
                .UrlParameter("pictureVersion",pictureVersion)
                .Get()
                .ToQuery()
                .SendAsync<CommandResultDto>(cancellationToken);
        }
    }
}
