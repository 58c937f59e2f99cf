/*
 * Requests metadata for one camera over a time range from the Exacq metadata.web endpoint and
 * returns it as a VideoPlayBackMetaDataModel.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq {
    using System.Threading;
    using System.Threading.Tasks;
    using Business.Models.Video;

    public class GetVideoPlayBackMetaData : ICommandQuery<VideoPlayBackMetaDataModel> {
        private readonly DvrDto dvr;
        private readonly ConfigCameraDto camera;
        private readonly int responseVersion;
        private readonly string startDate;
        private readonly string endDate;

        /// <summary>
        /// responseVersion is forwarded as the responseVersion parameter without validation, and
        /// the start and end dates are sent as the caller formatted them.
        /// </summary>
        public GetVideoPlayBackMetaData(DvrDto dvr, ConfigCameraDto camera, string startDate, string endDate, int responseVersion) {
            this.dvr = dvr;
            this.camera = camera;
            this.responseVersion = responseVersion;
            this.startDate = startDate;
            this.endDate = endDate;
        }

        public Task<VideoPlayBackMetaDataModel> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken) {
            // camera is read for its Id, so a null camera throws synchronously here rather than
            // returning a faulted task.
            return QueryBuilder.Create(this.dvr.ExacqHostUrl).Endpoint("metadata.web")
                .UrlParameter("s", this.dvr.ExacqSessionId)
                .UrlParameter("camera", this.camera.Id)
                .UrlParameter("start", this.startDate)
                .UrlParameter("end", this.endDate)
                .UrlParameter("responseVersion", this.responseVersion)
                .Get()
                .ToQuery()
                .SendAsync<VideoPlayBackMetaDataModel>(cancellationToken);
        }
    }
}
