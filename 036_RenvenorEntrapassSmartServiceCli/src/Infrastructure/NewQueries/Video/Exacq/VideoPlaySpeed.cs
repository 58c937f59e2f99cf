/*
 * Calls playspeed.web for an Exacq search identified by its search id, optionally with a speed in
 * the path, and returns a VideoPlaySpeedModel. The two-argument constructor leaves speed null, so
 * that request goes to the bare endpoint.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.Exacq {
    using System.Threading;
    using System.Threading.Tasks;
    using Business.Models.Video;
    using Queries;
    using Queries.Video.Exacq;

    public class VideoPlaySpeed : ICommandQuery<VideoPlaySpeedModel>
    {
        readonly DvrDto dvr;
        readonly string searchId;
        readonly string speed;
        readonly ISystemBase system;

        public VideoPlaySpeed(DvrDto dvr, string searchId, string speed) {
            this.dvr = dvr;
            this.searchId = searchId;
            this.speed = speed;
        }

        public VideoPlaySpeed(DvrDto dvr, string searchId) {
            this.dvr = dvr;
            this.searchId = searchId;
        }

        public Task<VideoPlaySpeedModel> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken) {
            // A non-empty speed becomes a path segment: speed "2" gives playspeed.web/2, while
            // null or empty gives playspeed.web. Only search_id and output are sent, with no
            // session parameter.
            return QueryBuilder.Create(this.dvr.ExacqHostUrl).Endpoint("playspeed.web" + (!string.IsNullOrEmpty(speed) ? "/" + speed : string.Empty))
                .UrlParameter("search_id", this.searchId)
                .UrlParameter("output", "json")
                .Get()
                .ToQuery()
                .SendAsync<VideoPlaySpeedModel>(cancellationToken);
        }
    }
}
