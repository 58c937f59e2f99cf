using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    /// <summary>
    /// The recorder's playback metadata (JSON), per camera.
    /// </summary>
    public class VideoPlayBackMetaDataModel : ModelBase
    {
        public IDictionary<string, VideoPlayBackCameraInfoModel> Cameras
        {
            get => GetProperty<IDictionary<string, VideoPlayBackCameraInfoModel>>();
            set => SetProperty(value);
        }
    }
}
