/*
 * Calls step.web for an Exacq search identified only by search id, optionally with a step value in
 * the path, and returns a StepVideoFrameModel.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq {
    using System.Threading;
    using System.Threading.Tasks;
    using Business.Models.Video;

    public class StepVideoFrames : ICommandQuery<StepVideoFrameModel> {
        private readonly DvrDto dvr;
        private readonly string searchId;
        private readonly string steps;

        public StepVideoFrames(DvrDto dvr, string searchId, string steps) {
            this.dvr = dvr;
            this.searchId = searchId;
            this.steps = steps;
        }

        public Task<StepVideoFrameModel> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken) {
            // A non-empty steps value is appended as a path segment, so "-1" gives step.web/-1,
            // while null or empty calls step.web itself. The value is not parsed or range-checked
            // here.
            return QueryBuilder.Create(this.dvr.ExacqHostUrl).Endpoint("step.web" + (!string.IsNullOrEmpty(this.steps) ? "/"+this.steps : string.Empty))
                .UrlParameter("search_id", this.searchId)
                .UrlParameter("output", "json")
                .Get()
                .ToQuery()
                .SendAsync<StepVideoFrameModel>(cancellationToken);
        }
    }
}
