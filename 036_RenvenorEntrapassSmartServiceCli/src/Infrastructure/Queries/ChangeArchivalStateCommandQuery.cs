/*
 * Sends a POST to ChangeArchivalState with the session key, the record id, the action number and
 * the comment as URL parameters. The record id is also sent as the XML body, and the answer is
 * read as ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Sets the state of an archival record (acknowledged, cleared…), with an optional comment;
    /// sent like AddArchivalComment.
    /// </summary>
    public class ChangeArchivalStateCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string archivalID;
        /// <summary>
        /// Passed through as a plain number; this class gives its values no meaning and does no
        /// range check.
        /// </summary>
        private readonly int action;
        private readonly string comment;

        public ChangeArchivalStateCommandQuery(string archivalID, int action, string comment)
        {
            this.archivalID = archivalID;
            this.action = action;
            this.comment = comment;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
            => QueryBuilder
                .Create(system.Uri)
                .Endpoint("ChangeArchivalState")
                .SessionKey(sessionKey)
                .UrlParameter("archivalID", archivalID)
                .UrlParameter("action", action)
                .UrlParameter("comment", comment)
                .PostXml(archivalID)
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
    }
}
