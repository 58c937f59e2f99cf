/*
 * Posts a video view as XML to the VideoViews endpoint for a given string id and returns the
 * service reply as an IntResult task.
 */
using System;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AddVideoViewCommandQuery : ICommandQuery<IntResult>
    {
        private readonly string id;
        private readonly VideoViewDto videoView;

        public AddVideoViewCommandQuery(string id, VideoViewDto videoView)
        {
            this.id = id;
            this.videoView = videoView;
        }

        /// <summary>
        /// The request is built from system.Uri by adding the endpoint, id, session key and XML
        /// body before ToQuery and send; only the send receives the cancellation token.
        /// </summary>
        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, System.Threading.CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("VideoViews")
                .Id(id)
                .SessionKey(sessionKey)
                .PostXml(videoView)
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
