/*
 * Keeps an Exacq login alive by sending login.web with action=notify and the stored server id as
 * s, and returns a VideoKeepSessionAliveModel.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq {
    using System.Threading;
    using System.Threading.Tasks;
    using Business.Models.Video;

    public class KeepSessionActiveCommandQuery : ICommandQuery<VideoKeepSessionAliveModel> {
        private readonly LoginOptions login;

        public KeepSessionActiveCommandQuery(LoginOptions login) {
            this.login = login;
        }

        public Task<VideoKeepSessionAliveModel> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken) {
            return QueryBuilder.Create(this.login.Protocol + "://" + this.login.Host + ":" + this.login.Port).Endpoint("login.web")
                .UrlParameter("s", this.login.ServerId)
                .UrlParameter("action", "notify")
                .Get()
                .ToQuery()
                .SendAsync<VideoKeepSessionAliveModel>(cancellationToken);
        }
    }
}
