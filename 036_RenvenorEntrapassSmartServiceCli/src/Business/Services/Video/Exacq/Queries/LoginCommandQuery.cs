/*
 * Logs in to a video server and turns the reply into a DvrDto holding the base URL, server id and
 * new session id. Username, password and server id go as URL parameters on a POST to login.web,
 * asking for JSON at response version 2. The returned DvrDto is what the image and configuration
 * queries then take.
 */
using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Infrastructure;

using static Renvenor.Entrapass.SmartService.Client.Infrastructure.QueryBuilderExtensions;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Video.Exacq.Queries
{
    public class LoginCommandQuery : Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.ICommandQuery<DvrDto>
    {
        readonly LoginOptions login;

        public LoginCommandQuery(LoginOptions login)
        {
            this.login = login;
        }

        public async Task<DvrDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            var url = $"{login.Protocol}://{login.Host}:{login.Port}";

            var dto = await QueryBuilder
                .Create(url)
                .Endpoint("login.web")
                .UrlParameter("u", login.Username)
                .UrlParameter("p", login.Password)
                .UrlParameter("s", login.ServerId)
                .UrlParameter("output", "json")
                .UrlParameter("responseVersion", "2")
                .Post()
                .ToQuery()
                .SendAsync<LoginDto>(cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);

            // ExacqServerId repeats the login's server id, which is empty unless set, and
            // CameraConfig stays null.
            return new DvrDto
            {
                ExacqHostUrl = url,
                ExacqServerId = login.ServerId,
                ExacqSessionId = dto.SessionId
            };
        }
    }
}
