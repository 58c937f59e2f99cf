/*
 * Sets the pan, tilt and zoom speeds of one camera through the Exacq ptz.web endpoint in a single
 * GET and returns the reply read as a bool. All three speeds travel as strings, so callers must
 * format the numbers themselves.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.Exacq
{
    using System.Threading;
    using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
    using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq;

    public class SetPtzSpeedCommandQuery : ICommandQuery<bool>
    {
        readonly DvrDto dvr;

        readonly string cameraId;
        readonly string pspeed;

        readonly string tspeed;
        readonly string zspeed;
        /// <summary>
        /// One axis cannot be sent alone: the request always carries pspeed, tspeed and zspeed
        /// together, whatever values were stored here.
        /// </summary>
        public SetPtzSpeedCommandQuery(DvrDto dvr, string cameraId, string pspeed, string tspeed, string zspeed)
        {
            this.dvr = dvr;
            this.cameraId = cameraId;
            this.pspeed = pspeed;
            this.tspeed = tspeed;
            this.zspeed = zspeed;
        }

        public System.Threading.Tasks.Task<bool> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(this.dvr.ExacqHostUrl).Endpoint("ptz.web")
                .UrlParameter("output", "json")
                .UrlParameter("s", this.dvr.ExacqSessionId)
                .UrlParameter("camera", cameraId)
                .UrlParameter("pspeed", pspeed)
                .UrlParameter("tspeed", tspeed)
                .UrlParameter("zspeed", zspeed)
                .ContentType("application/x-www-form-urlencoded")
                .Get().ToQuery().SendAsync<bool>(cancellationToken);
        }
    }
}
