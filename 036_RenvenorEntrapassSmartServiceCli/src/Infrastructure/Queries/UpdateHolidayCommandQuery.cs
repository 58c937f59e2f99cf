/*
 * Sends a HolidayDto as an XML PUT to the Holidays endpoint for one id and returns the service's
 * ServiceCommandResultDto.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;


namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class UpdateHolidayCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        #region Private Fields

        private readonly string id;

        private readonly HolidayDto holiday;

        #endregion

        #region Construction

        /// <summary>
        /// The constructor only stores the id and the holiday. It does not check either of them for
        /// null.
        /// </summary>
        public UpdateHolidayCommandQuery(string id, HolidayDto holiday)
        {
            this.id = id;
            this.holiday = holiday;
        }

        #endregion

        #region Implementation of ICommandQuery

        /// <summary>
        /// Building happens synchronously inside this non-async method, so a null system fails at
        /// system.Uri before a task exists. The cancellation token reaches only SendAsync.
        /// </summary>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Holidays")
                               .Id(id)
                               .SessionKey(sessionKey)
                               .PutXml(holiday)
                               .ToQuery()
                               .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }

        #endregion
    }
}
