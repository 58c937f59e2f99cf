/*
 * Sends video view edits and deletions. Each method wraps its arguments in a new command and
 * executes it against the configured address. sdKey is passed straight through to the command, and
 * this class keeps no state of its own.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Client.Services.Commands.Videos;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services
{
    public class VideoService : IVideoService
    {
        /// <summary>
        /// Read from ServerConfig each time a command executes. No address is stored in the class.
        /// </summary>
        private string apiEndpoint { get { return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress); } }

        #region IVideoService Members

        public IAsyncData<IRestResponse> EditVideoView(Guid sdKey, VideoViewDTO videoView)
        {
            var command = new EditVideoViewRestCommand(sdKey, videoView);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> DeleteVideoView(Guid sdKey, string videoViewId)
        {
            var command = new DeleteVideoViewRestCommand(sdKey, videoViewId);
            return command.Execute(apiEndpoint);
        }

        #endregion
    }
}
