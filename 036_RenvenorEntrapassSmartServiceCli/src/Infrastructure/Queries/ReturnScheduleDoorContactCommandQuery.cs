/*
 * Asks the ReturnScheduleDoorContact endpoint, by GET with the session key and doorId as a URL
 * parameter, to send back a door to its contact schedule.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class ReturnScheduleDoorContactCommandQuery : ICommandQuery<Stream>
    {
        private readonly string doorId;
        
        public ReturnScheduleDoorContactCommandQuery(string doorId)
        {
            this.doorId = doorId;
        }

        /// <summary>
        /// The result type is Stream rather than a DTO, so nothing is deserialized here and reading
        /// the body is left to the caller.
        /// </summary>
        public Task<Stream> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ReturnScheduleDoorContact")
                .SessionKey(sessionKey)
                .UrlParameter("doorId", doorId)
                .Get()
                .ToQuery()
                .SendAsync<Stream>(cancellationToken);
        }
    }
}
