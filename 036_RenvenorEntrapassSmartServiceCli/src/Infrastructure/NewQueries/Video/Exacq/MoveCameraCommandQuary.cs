/*
 * Sends a pan/tilt/zoom move for one camera to the Exacq ptz.web endpoint as a GET with session,
 * camera and direction parameters, and returns the reply read as a bool.
 */
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.Exacq
{
    public class MoveCameraCommandQuary : ICommandQuery<bool>
    {
        readonly DvrDto dvr;

        readonly string cameraId;
        readonly string direction;
        public MoveCameraCommandQuary(DvrDto dvr, string cameraId, string direction)
        {
            this.dvr = dvr;
            this.cameraId = cameraId;
            this.direction = direction;
        }

        /// <summary>
        /// Camera id and direction are passed through as strings without any check, so an unknown
        /// direction reaches the server exactly as given.
        /// </summary>
        public Task<bool> ExecuteAsync(ISystemBase system, string sessionKey, System.Threading.CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(this.dvr.ExacqHostUrl).Endpoint("ptz.web")
             .UrlParameter("output", "json")
             .UrlParameter("s", this.dvr.ExacqSessionId)
             .UrlParameter("camera", cameraId)
             .UrlParameter("dir", direction)
             .ContentType("application/x-www-form-urlencoded")
             .Get().ToQuery().SendAsync<bool>(cancellationToken);
        }
    }
}
