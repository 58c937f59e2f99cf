/*
 * Posts a SpecialOptionDto as XML to the SpecialOption endpoint and returns the server's reply as
 * ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Cards;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class UpdateSaltoSpecialOptionCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly SpecialOptionDto specialOption;
        public UpdateSaltoSpecialOptionCommandQuery(SpecialOptionDto option)
        {
            specialOption = option;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Unlike the door-group post, this chain adds no Id() step. The request carries only
            // the endpoint, the session key and the XML body.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("SpecialOption")
                .SessionKey(sessionKey)
                .PostXml(specialOption)
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }    
    }
}
