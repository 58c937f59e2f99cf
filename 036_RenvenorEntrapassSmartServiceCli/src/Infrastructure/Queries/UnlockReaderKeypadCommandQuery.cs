/*
 * Sends a PUT to the UnlockReaderKeypad endpoint for one reader id and returns the service's
 * command result.
 */
using System.Threading;
using System.Threading.Tasks;


namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class UnlockReaderKeypadCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        #region Private Fields

        private readonly string id;

        #endregion

        #region Construction

        /// <summary>
        /// The id is stored as given, and the constructor does no null or format check.
        /// </summary>
        public UnlockReaderKeypadCommandQuery(string id)
        {
            this.id = id;
        }

        #endregion

        #region Implementation of ICommandQuery

        /// <summary>
        /// Unlike the Update queries, this one passes the id as a URL parameter named id rather
        /// than through Id(), and the PUT carries no body. The method is not async, so a null
        /// system throws at system.Uri right away.
        /// </summary>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("UnlockReaderKeypad")
                               .SessionKey(sessionKey)
                               .UrlParameter("id", id)
                               .Put()
                               .ToQuery()
                               .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }

        #endregion
    }
}
