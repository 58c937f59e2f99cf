/*
 * Reads the preset list of one camera from the Exacq ptz.web endpoint, sending only session and
 * camera, and returns it typed as ptzPreset.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq
{
    using NewQueries.Video.Exacq;
    using System.Threading;
    using System.Threading.Tasks;

    public class GetCameraPresetCommandQuery : ICommandQuery<ptzPreset>
    {
        readonly DvrDto dvr;
        readonly ConfigCameraDto camera;

        public GetCameraPresetCommandQuery(DvrDto dvr, ConfigCameraDto camera)
        {
            this.dvr = dvr;
            this.camera = camera;
        }
        public Task<ptzPreset> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // camera must be non-null, because camera.Id is read without a check and would throw
            // from ExecuteAsync itself before any task exists. SetCameraPresetCommandQuery sends
            // this same endpoint with an extra preset parameter.
            return QueryBuilder.Create(this.dvr.ExacqHostUrl).Endpoint("ptz.web")
                .UrlParameter("s", this.dvr.ExacqSessionId)
                .UrlParameter("camera", this.camera.Id)
                .Get()
                .ToQuery()
                .SendAsync<ptzPreset>(cancellationToken);
        }
    }
}
