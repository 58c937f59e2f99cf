/*
 * Builds one GET request to the Exacq host's search.web endpoint for a single camera and time
 * window, sends it, and returns the reply as a SearchModel. The constructor only stores values,
 * and nothing is sent until ExecuteAsync runs. Each call to ExecuteAsync issues a new request. The
 * session sent as s is read from the DVR record when the request runs, not when the object is
 * built.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.Exacq
{
    using System.Threading.Tasks;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
    using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
    using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq;

    public class GetVideoSearchCommandQuery : ICommandQuery<SearchModel>
    {
        readonly DvrDto dvr;
        readonly ConfigCameraDto camera;
        readonly ISystemBase system;

        readonly int cameraId;
        readonly string startDate;
        readonly string endDate;

        /// <summary>
        /// Start and end are kept as strings and sent unchanged, so the caller must format them the
        /// way the server expects.
        /// </summary>
        public GetVideoSearchCommandQuery(DvrDto dvr, int cameraId, string startDate, string endDate)
        {
            this.dvr = dvr;
            this.cameraId = cameraId;
            this.startDate = startDate;
            this.endDate = endDate;
        }
        public Task<SearchModel> ExecuteAsync(
            ISystemBase system,
            string sessionKey,
            System.Threading.CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(this.dvr.ExacqHostUrl).Endpoint("search.web")
                .UrlParameter("s", this.dvr.ExacqSessionId)
                .UrlParameter("camera", cameraId.ToString())
                .UrlParameter("start", startDate)
                .UrlParameter("end", endDate)
                .UrlParameter("output", "json")
                .Get()
                .ToQuery()
                .SendAsync<SearchModel>(cancellationToken);
        }
    }
}
