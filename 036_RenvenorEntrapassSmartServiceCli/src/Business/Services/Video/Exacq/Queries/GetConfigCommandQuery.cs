/*
 * Requests a server's camera configuration as JSON from the config.web endpoint, authenticated by
 * the session id held in the DvrDto, and deserializes it into ConfigDto.
 */
using static Renvenor.Entrapass.SmartService.Client.Infrastructure.QueryBuilderExtensions;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Video.Exacq.Queries
{
    public class GetConfigCommandQuery : Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.ICommandQuery<ConfigDto>
    {
        readonly DvrDto dvr;

        public GetConfigCommandQuery(DvrDto dvr)
        {
            this.dvr = dvr;
        }

#pragma warning disable CA1822 // Mark members as static
        /// <summary>
        /// Authentication comes from the DvrDto's session id rather than sessionKey, so the DvrDto
        /// must come from a completed LoginCommandQuery.
        /// </summary>
        public System.Threading.Tasks.Task<ConfigDto> ExecuteAsync(string sessionKey, System.Threading.CancellationToken cancellationToken)
#pragma warning restore CA1822 // Mark members as static
        {
            // The send task is returned without await, so its failure or cancellation passes
            // straight to the caller.
            return Renvenor.Entrapass.SmartService.Client.Infrastructure.QueryBuilder
                .Create(dvr.ExacqHostUrl)
                .Endpoint("config.web")
                .UrlParameter("s", dvr.ExacqSessionId)
                .UrlParameter("output", "json")
                .Get()
                .ToQuery()
                .SendAsync<ConfigDto>(cancellationToken);
        }
    }
}
