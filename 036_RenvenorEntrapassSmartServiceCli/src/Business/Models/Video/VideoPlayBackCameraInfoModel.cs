/*
 * Holds one camera's IP address and extra info, both strings, beside a list of MetaDataModel
 * entries. All three are read and written through the base GetProperty and SetProperty calls, with
 * no checks.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    /// <summary>
    /// The recorded spans of one camera of the playback metadata.
    /// </summary>
    public class VideoPlayBackCameraInfoModel : ModelBase
    {
        public string IpAddress
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CameraExtraInfo
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public List<MetaDataModel> Metadata
        {
            get => GetProperty<List<MetaDataModel>>();
            set => SetProperty(value);
        }
    }
}
