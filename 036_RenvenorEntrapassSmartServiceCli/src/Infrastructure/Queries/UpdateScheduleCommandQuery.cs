/*
 * Sends a ScheduleDto as an XML PUT to the Schedules endpoint for one id and returns the service's
 * command result.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;


namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class UpdateScheduleCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        #region Private Fields

        private readonly string id;

        private readonly ScheduleDto schedule;

        #endregion

        #region Construction

        /// <summary>
        /// The id and the schedule are stored without validation and are used only when
        /// ExecuteAsync runs.
        /// </summary>
        public UpdateScheduleCommandQuery(string id, ScheduleDto schedule)
        {
            this.id = id;
            this.schedule = schedule;
        }

        #endregion

        #region Implementation of ICommandQuery

        /// <summary>
        /// The method is not async, so a null system throws at system.Uri immediately. The returned
        /// task comes straight from SendAsync, which is the only call that receives the
        /// cancellation token.
        /// </summary>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Schedules")
                               .Id(id)
                               .SessionKey(sessionKey)
                               .PutXml(schedule)
                               .ToQuery()
                               .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }

        #endregion
    }
}
