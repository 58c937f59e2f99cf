using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Selects a message filter.
    /// </summary>
    public class SelectMessageFilterCommandQuery : ICommandQuery
    {
        /// <summary>
        /// Sent as given in the "id" URL parameter, with no check here.
        /// </summary>
        private readonly string id;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectMessageFilterCommandQuery" /> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        public SelectMessageFilterCommandQuery(string id)
        {
            this.id = id;
        }

        /// <summary>
        /// Executes the command query against a system, using the specified session key.
        /// </summary>
        /// <param name="system">The system.</param>
        /// <param name="sessionKey">The session key.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public Task ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Uses the non-generic ICommandQuery, so no reply body is read and the task completes
            // with no value.
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("SelectMessageFilter")
                .SessionKey(sessionKey)
                .UrlParameter("id", this.id)
                .Post()
                .ToQuery()
                .SendAsync(cancellationToken);
        }
    }
}
