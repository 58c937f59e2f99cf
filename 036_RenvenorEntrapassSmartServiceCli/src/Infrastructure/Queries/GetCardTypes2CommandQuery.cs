/*
 * Lists card types and takes no constructor inputs. ExecuteAsync sends a GET that carries just the
 * session key to CardTypes, and reads the response as an ArrayOfSmartLinkDataRowDto.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCardTypes2CommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        public GetCardTypes2CommandQuery()
        {
        }

        /// <summary>
        /// The only per-call inputs are the system's Uri, the session key and the cancellation
        /// token.
        /// </summary>
        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("CardTypes")
                                    .SessionKey(sessionKey)

                                    .Get().ToQuery().SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
