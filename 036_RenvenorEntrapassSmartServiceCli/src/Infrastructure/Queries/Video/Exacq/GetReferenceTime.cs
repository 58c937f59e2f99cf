/*
 * Queries timestamp.web for the reference time of an existing Exacq search, identified by its
 * search id, and returns it as a ReferenceTimeModel.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq {
    using System.Threading;
    using System.Threading.Tasks;
    using Business.Models.Video;

    public class GetReferenceTime : ICommandQuery<ReferenceTimeModel> {
        private readonly DvrDto dvr;
        private readonly string searchId;

        public GetReferenceTime(DvrDto dvr, string searchId) {
            this.dvr = dvr;
            this.searchId = searchId;
        }

        public Task<ReferenceTimeModel> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken) {
            // The play speed and step requests send search_id without a session, but this one also
            // sends the DVR session id as s.
            return QueryBuilder.Create(this.dvr.ExacqHostUrl).Endpoint("timestamp.web")
                .UrlParameter("s", this.dvr.ExacqSessionId)
                .UrlParameter("search_id", this.searchId)
                .UrlParameter("output", "json")
                .Get()
                .ToQuery()
                .SendAsync<ReferenceTimeModel>(cancellationToken);
        }
    }
}
