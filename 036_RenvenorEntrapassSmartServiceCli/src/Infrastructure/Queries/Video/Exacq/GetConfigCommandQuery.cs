using System.Threading;
using System.Threading.Tasks;
using static Renvenor.Entrapass.SmartService.Client.Infrastructure.QueryBuilderExtensions;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq
{
    /// <summary>
    /// Sends the "config.web" query to get a full list of servers, cameras and views for the client user.
    /// </summary>
    public class GetConfigCommandQuery : ICommandQuery<ConfigDto>
    {
        /// <summary>
        /// The recorder is reached through its own host URL and session id, not through the system
        /// and session key passed to ExecuteAsync.
        /// </summary>
        readonly DvrDto dvr;

        public GetConfigCommandQuery(DvrDto dvr)
        {
            this.dvr = dvr;
        }

        /// <summary>
        /// The system and sessionKey arguments are ignored; a session id obtained from a prior
        /// login must already be set on the recorder.
        /// </summary>
        public Task<ConfigDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(dvr.ExacqHostUrl)
                .Endpoint("config.web")
                .UrlParameter("s", dvr.ExacqSessionId)
                .UrlParameter("output", "json")
                .Get()
                .ToQuery()
                .SendAsync<ConfigDto>(cancellationToken);
        }
    }

}
