/*
 * Sends a SiteDto as an XML PUT to the Sites endpoint for one id and returns the service's command
 * result.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;


namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class UpdateSiteCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        #region Private Fields

        private readonly string id;

        private readonly SiteDto site;

        #endregion

        #region Construction

        /// <summary>
        /// The constructor stores the id and the site as they are, with no null check on either.
        /// </summary>
        public UpdateSiteCommandQuery(string id, SiteDto site)
        {
            this.id = id;
            this.site = site;
        }

        #endregion

        #region Implementation of ICommandQuery

        /// <summary>
        /// Because the method is not async, a null system throws at system.Uri before a task is
        /// returned. Cancellation applies only once SendAsync is reached.
        /// </summary>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Sites")
                               .Id(id)
                               .SessionKey(sessionKey)
                               .PutXml(site)
                               .ToQuery()
                               .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }

        #endregion
    }
}
