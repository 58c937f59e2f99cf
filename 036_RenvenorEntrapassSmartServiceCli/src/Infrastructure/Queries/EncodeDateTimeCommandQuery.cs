/*
 * Asks the service to encode a date and a time by sending both strings as URL parameters in a GET
 * with the session key. It returns the raw response as a Stream rather than a parsed DTO, so
 * reading the content is left to the caller.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class EncodeDateTimeCommandQuery : ICommandQuery<Stream>
    {
        /// <summary>
        /// Date and time are held as separate strings and passed through without parsing or
        /// validation, so any format rules are enforced only by the service.
        /// </summary>
        private readonly string date;
        private readonly string time;
        public EncodeDateTimeCommandQuery(string date, string time)
        {
            this.date = date;
            this.time = time;
        }

        public Task<Stream> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The request goes to the "EncodeDateTime" endpoint. The caller reads and disposes of
            // the returned stream.
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("EncodeDateTime")
                               .SessionKey(sessionKey)
                               .UrlParameter("date", date)
                               .UrlParameter("time", time)
                               .Get()
                               .ToQuery()
                               .SendAsync<Stream>(cancellationToken);
        }
    }
}
