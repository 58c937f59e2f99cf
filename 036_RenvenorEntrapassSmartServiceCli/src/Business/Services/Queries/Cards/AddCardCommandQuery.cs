/*
 * Builds an XML POST to the Cards endpoint for the card held in the stored dto, passing the
 * caller's session key as the sdkey URL parameter, and returns the service's IntResult. The system
 * and the dto are fixed at construction, while the session key arrives with each ExecuteAsync
 * call.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Cards
{
    /// <summary>
    /// Command to add a new card
    /// </summary>
    public class AddCardCommandQuery : ICommandQuery<IntResult>
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="system"></param>
        /// <param name="dto"></param>
        public AddCardCommandQuery(ISystemBase system, CardDto dto)
        {
            // Neither argument is checked here, so a null system only fails later, when
            // ExecuteAsync reads system.Uri.
            this.system = system;
            this.dto = dto;
        }

        /// <summary>
        /// Execute
        /// </summary>
        /// <param name="sessionKey"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public Task<IntResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            var query = QueryBuilder.Create(system.Uri)
                .Endpoint("Cards")
                .Id()
                .UrlParameter("sdkey", sessionKey) 
                .PostXml(dto).ToQuery();
            return query.SendAsync<IntResult>(cancellationToken);
        }
        private readonly ISystemBase system;
        private readonly CardDto dto;
    }
}
