/*
 * Posts a SimpleTriggerDto to the SimpleTriggers endpoint with the id and session key, returning a
 * task for the IntResult reply. The DTO is held in the field emailTrigger and passed to PostXml
 * unchanged.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AddSimpleTriggerCommandQuery : ICommandQuery<IntResult>
    {
        private readonly string id;
        private readonly SimpleTriggerDto emailTrigger;

        public AddSimpleTriggerCommandQuery(string id, SimpleTriggerDto emailTrigger)
        {
            this.id = id;
            this.emailTrigger = emailTrigger;
        }
        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("SimpleTriggers")
                .Id(id)
                .SessionKey(sessionKey)
                .PostXml(emailTrigger)
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
