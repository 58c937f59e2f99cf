/*
 * Fetches one camera image as raw bytes over an HTTP GET to the video.web endpoint of a logged-in
 * server. The query holds the server session, the camera and optional size and quality options.
 * ExecuteAsync gives the camera a random stream id if it has none, then builds the URL from these
 * values and sends it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Infrastructure;

using static Renvenor.Entrapass.SmartService.Client.Infrastructure.QueryBuilderExtensions;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Video.Exacq.Queries
{
    public class GetCameraImageCommandQuery : Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.ICommandQuery<byte[]>
    {
        readonly DvrDto dvr;
        readonly ConfigCameraDto camera;
        readonly Renvenor.Entrapass.SmartService.Client.Business.Models.Video.CameraImageOptions options;

        public GetCameraImageCommandQuery(DvrDto dvr, ConfigCameraDto camera, Models.Video.CameraImageOptions options)
        {
            this.dvr = dvr;
            this.camera = camera;
            this.options = options;
        }

        public Task<byte[]> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            // Check for stream id
            if (!camera.StreamId.HasValue)
            {
                // The stream id is written back onto the camera object, so later image requests
                // for the same camera reuse it.
                var rnd = new Random();
                var data = new byte[8];
                rnd.NextBytes(data);
                // Only the first four of the eight random bytes form the id, so any value from 0
                // to 4294967295 can result.
                camera.StreamId = BitConverter.ToUInt32(data, 0);
            }

            return QueryBuilder.Create(dvr.ExacqHostUrl)
                .Endpoint("video.web")
                .UrlParameter("s", dvr.ExacqSessionId)
                .UrlParameter("camera", camera.Id)
                .UrlParameter("stream", (long)camera.StreamId.Value)
                .UrlParameter("format", 6)
                .UrlParameter("w", options?.Width.GetValueOrDefault(0))
                .UrlParameter("h", options?.Height.GetValueOrDefault(0))
                .UrlParameter("q", options?.Quality)
                .Get()
                .ToQuery()
                .SendAsync<byte[]>(cancellationToken);
        }
    }
}
