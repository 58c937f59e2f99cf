/*
 * Asks the Exacq ptz.web endpoint to move one camera to a stored preset, sending session, camera
 * and preset as GET parameters, and returns the reply read as a bool.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.Exacq {
    using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
    using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq;

    public class SetCameraPresetCommandQuery : ICommandQuery<bool>
    {
        readonly DvrDto dvr;
        readonly string cameraId;
        readonly string presetId;

        public SetCameraPresetCommandQuery(DvrDto dvr, string cameraId, string presetId)
        {
            this.dvr = dvr;
            this.cameraId = cameraId;
            this.presetId = presetId;
        }
        /// <summary>
        /// Unlike the move and speed commands on the same endpoint, this request sets neither
        /// output=json nor a content type. It differs from the preset lookup only by the extra
        /// preset parameter.
        /// </summary>
        public System.Threading.Tasks.Task<bool> ExecuteAsync(ISystemBase system, string sessionKey, System.Threading.CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(this.dvr.ExacqHostUrl).Endpoint("ptz.web")
                .UrlParameter("s", this.dvr.ExacqSessionId)
                .UrlParameter("camera", cameraId)
                .UrlParameter("preset", presetId)
                .Get().ToQuery().SendAsync<bool>(cancellationToken);
        }
    }
}
