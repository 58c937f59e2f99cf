/*
 * Sends a comment for an archival entry to the AddArchivalComment endpoint. It implements the
 * untyped ICommandQuery and returns a plain Task, so callers learn only that the request
 * completed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AddArchivalCommentCommandQuery : ICommandQuery
    {
        private readonly string archivalID;
        private readonly string comment;

        public AddArchivalCommentCommandQuery(string archivalID, string comment)
        {
            this.archivalID = archivalID;
            this.comment = comment;
        }

        /// <summary>
        /// archivalID goes out both as a URL parameter and as the PostXml body, while comment
        /// travels only as a URL parameter.
        /// </summary>
        public Task ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
            => QueryBuilder
                .Create(system.Uri)
                .Endpoint("AddArchivalComment")
                .SessionKey(sessionKey)
                .UrlParameter("archivalID", archivalID)
                .UrlParameter("comment", comment)
                .PostXml(archivalID)
                .ToQuery()
                .SendAsync(cancellationToken);
    }
}
