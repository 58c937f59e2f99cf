/*
 * Query that fetches a video playback from the EventVideoPlayback endpoint and returns the raw
 * response as a Stream instead of a parsed DTO.
 */
namespace  Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;
    public class GetEventVideoPlaybackCommandQuery : ICommandQuery<Stream>
    {
        private readonly string videoRecordId;
        private readonly int videoId;

        /// <summary>
        /// videoId defaults to 1 when the caller leaves it out.
        /// </summary>
        public GetEventVideoPlaybackCommandQuery(string videoRecordId, int videoId = 1)
        {
            this.videoRecordId = videoRecordId;
            this.videoId = videoId;
        }

        /// <inheritdoc/>
        public Task<Stream> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // videoId is the only int parameter among these queries and goes through UrlParameter
            // like the strings do.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("EventVideoPlayback")
                .SessionKey(sessionKey)
                .UrlParameter("videoRecordId", videoRecordId)
                .UrlParameter("videoId", videoId)
                .Get()
                .ToQuery()
                .SendAsync<Stream>(cancellationToken);
        }
    }
}
