/*
 * Asks the DecodeDateTime endpoint to decode the given datetime string using a GET. The reply
 * comes back as a raw Stream rather than a typed DTO, so the caller must read and parse it itself.
 */
using System.IO;
using System.Threading.Tasks;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class DecodeDateTimeCommandQuery : ICommandQuery<Stream>
    {
        /// <summary>
        /// No parsing or format check happens here; the text is handed to UrlParameter as received.
        /// </summary>
        private readonly string datetime;

        public DecodeDateTimeCommandQuery(string datetime)
        {
            this.datetime = datetime;
        }

        public Task<Stream> ExecuteAsync(
            ISystemBase system,
            string sessionKey,
            CancellationToken cancellationToken)
        {
            // The session key and datetime are both added before Get() fixes the request method.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("DecodeDateTime")
                .SessionKey(sessionKey)
                .UrlParameter("datetime", datetime)
                .Get()
                .ToQuery()
                .SendAsync<Stream>(cancellationToken);
        }
    }
}
