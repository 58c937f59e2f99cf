/*
 * Sends a GET with the session key to the system's base URI and returns the response as a Stream.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;


namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class StringToStreamCommandQuery : ICommandQuery<Stream>
    {
        #region Construction

        public StringToStreamCommandQuery()
        { }

        #endregion

        #region Implementation of ICommandQuery

        /// <summary>
        /// No Endpoint segment is added, so the request targets system.Uri itself. A null system
        /// throws at system.Uri before any task is returned.
        /// </summary>
        public Task<Stream> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<Stream>(cancellationToken);
        }

        #endregion
    }
}
