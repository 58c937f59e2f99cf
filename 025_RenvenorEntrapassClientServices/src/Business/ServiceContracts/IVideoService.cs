/*
 * Declares editing a video view from a VideoViewDTO and deleting one by its string id.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IVideoService
    {
        IAsyncData<IRestResponse> EditVideoView(Guid sdKey, VideoViewDTO videoView);

        IAsyncData<IRestResponse> DeleteVideoView(Guid sdKey, string videoViewId);
    }
}
