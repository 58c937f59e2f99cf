/*
 * Fetches a single frame at a given time within an Exacq search from video.web/search and returns
 * the raw reply bytes. Before sending, it makes sure the camera has a stream id, creating and
 * storing one if it is missing. Later requests for the same camera object therefore reuse that id.
 * Image width, height and quality come from the optional options object.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq {
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Business.Models.Video;
    public class GetFrameAtTime : ICommandQuery<byte[]> {
        private readonly DvrDto dvr;
        private readonly ConfigCameraDto camera;
        private readonly CameraImageOptions options;
        private readonly string searchId;
        private readonly string time;
        private readonly string fileName;

        public GetFrameAtTime(DvrDto dvr, ConfigCameraDto camera, CameraImageOptions options, string searchId, string time, string fileName) {
            this.dvr = dvr;
            this.camera = camera;
            this.options = options;
            this.searchId = searchId;
            this.time = time;
            this.fileName = fileName;
        }

        public Task<byte[]> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken) {
            // The generated id is written back to the shared camera object, not kept locally.
            // BitConverter reads the first four of the eight random bytes in machine byte order,
            // so bytes 01 00 00 00 give 1 on a little-endian machine.
            if (!this.camera.StreamId.HasValue) {
                var rnd = new Random();
                var buffer = new byte[8];
                rnd.NextBytes(buffer);
                this.camera.StreamId = BitConverter.ToUInt32(buffer, 0);
            }

            return QueryBuilder.Create(this.dvr.ExacqHostUrl).Endpoint("video.web/search")
                .UrlParameter("s", this.dvr.ExacqSessionId)
                .UrlParameter("camera", this.camera.Id)
                .UrlParameter("stream", (long)this.camera.StreamId.Value)
                .UrlParameter("format", 6)
                .UrlParameter("time", this.time)
                .UrlParameter("w", this.options?.Width.GetValueOrDefault(0))
                .UrlParameter("h", this.options?.Height.GetValueOrDefault(0))
                .UrlParameter("download", this.fileName)
                .UrlParameter("q", this.options?.Quality)
                .UrlParameter("search_id", this.searchId)
                .Get()
                .ToQuery()
                .SendAsync<byte[]>(cancellationToken);
        }
    }
}
