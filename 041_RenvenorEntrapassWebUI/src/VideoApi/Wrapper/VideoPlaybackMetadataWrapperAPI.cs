/*
 * Fetches playback metadata for the selected cameras of several DVRs through VideoCameraViewModel
 * and reports it to a callback in the Operation.Video shape. VideoSearchMetadata stores the
 * requested range and the DVR list in fields, queries each DVR in turn, and then maps every
 * returned model to a playback whose intervals are clipped to that range. The mapping methods read
 * those fields, so they depend on VideoSearchMetadata having set them first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using Renvenor.Entrapass.Web.UI.Operation.Video;

namespace Renvenor.Entrapass.Web.UI.VideoApi.Wrapper
{
    public class VideoPlaybackMetadataWrapperAPI
    {
        private Action<IEnumerable<Operation.Video.VideoCameraPlayback>> callback;
        private VideoCameraViewModel videoViewModel;
        private double startOADate;
        private double endOADate;
        private string startDate;
        private string endDate;
        private string ipAddress;
        private DateTime startDateTime;
        private DateTime endDateTime;
        private DvrModel dvrModel;
        private IList<DvrModel> dvrModelList;

        public VideoPlaybackMetadataWrapperAPI()
        {
            videoViewModel = new VideoCameraViewModel(CameraTypeEnum.Default, null, CameraMode.Live);
        }

        /// <summary>
        /// Because this is async void, the caller cannot await it. Results arrive only through the
        /// callback, after every DVR has been queried one after another.
        /// </summary>
        public async void VideoSearchMetadata(Action<IEnumerable<Operation.Video.VideoCameraPlayback>> callback, IList<DvrModel> dvrModel, string[,] selectedCameraInfo, DateTime startTime, DateTime endTime)
        {
            startOADate = startTime.ToOADate();
            endOADate = endTime.ToOADate();
            this.callback = callback;


            // Both dates are shifted by the first DVR's DvrLocalTimeToUtcDelta hours, parsed with
            // the invariant culture, and the shifted dates are used for every DVR. Example: 10:00
            // with a delta of "-5" is sent as 05:00 with a Z suffix. An empty dvrModel list makes
            // FirstOrDefault return null, and this line throws.
            startDate = startTime.AddHours(Convert.ToDouble(dvrModel.FirstOrDefault().DvrLocalTimeToUtcDelta, System.Globalization.CultureInfo.InvariantCulture)).ToString("yyyy-MM-ddTHH:mm:ssZ");
            endDate = endTime.AddHours(Convert.ToDouble(dvrModel.FirstOrDefault().DvrLocalTimeToUtcDelta, System.Globalization.CultureInfo.InvariantCulture)).ToString("yyyy-MM-ddTHH:mm:ssZ");
            startDateTime = startTime;
            endDateTime = endTime;
            dvrModelList = dvrModel;

            List<VideoPlayBackMetaDataModel> response = new List<VideoPlayBackMetaDataModel>(); 

            foreach (var item in dvrModel)
            {
                ipAddress = item.IpAddress;
                
                this.dvrModel = item;
                List<int> selectedCameraNumber = new List<int>();
                // Picks the rows whose column 1 equals this DVR's IP address and takes column 0 of
                // each as a camera number.
                for (int i = 0; i < selectedCameraInfo.GetLength(0); i++)
                {
                    if (selectedCameraInfo.GetValue(i, 1)?.ToString() == item.IpAddress)
                    {
                        selectedCameraNumber.Add(Convert.ToInt32(selectedCameraInfo.GetValue(i, 0)));
                    }
                }
                var result = await videoViewModel.GetPlaybackMetadataFromSdk(item, selectedCameraNumber.ToArray(), startDate, endDate);
                response.AddRange(result);
            }
            // Select is lazy, so mapping runs when the callback enumerates the result.
            var returnVal = response.Select(CreateMetaObject);
            this.callback?.Invoke(returnVal);
        }
        private Operation.Video.VideoCameraPlayback CreateMetaObject(VideoPlayBackMetaDataModel metaData)
        {
            // Start and end are the requested range rather than per-model values, and IPAddress
            // comes from the first camera.
            return new Operation.Video.VideoCameraPlayback()
            {
                EndDate = endOADate,
                StartDate = startOADate,
                IPAddress = metaData.Cameras.Select(s => s.Value).FirstOrDefault().IpAddress,
                CamerasMetadata = metaData.Cameras.Select(s => s.Value).ToList().Select(CreateCameraMetadata).ToList(),

            };
        }

        private Operation.Video.PlaybackMetadataForCamera CreateCameraMetadata(VideoPlayBackCameraInfoModel arg)
        {
            // Finds the DVR by the camera's IP address and the camera number by matching
            // ExtraInfo; if no camera matches, the camera number is 0.
            dvrModel = dvrModelList.Where(s=>s.IpAddress == arg.IpAddress).FirstOrDefault();
            var returnVal = new Operation.Video.PlaybackMetadataForCamera()
            {
                CameraNumber = dvrModel.Cameras.Where(s=>s.ExtraInfo == arg.CameraExtraInfo).Select(s=>s.CameraNumber).FirstOrDefault(),
                IpAddress = arg.IpAddress,
                MetadataCount = arg.Metadata.Count,
                Metadata = arg.Metadata.Where(m => m.EndDate >= startDateTime && m.StartDate <= endDateTime)
                    .Select(CreateMetadata).ToList()
            };
            returnVal.Metadata.ForEach(m =>
            {
                m.StartOADateTime = Math.Max(m.StartOADateTime, startOADate);
                m.EndOADateTime = Math.Min(m.EndOADateTime, endOADate);
            });
            return returnVal;
        }
        private Operation.Video.PlaybackMetadata CreateMetadata(MetaDataModel arg)
        {
            // Flags must equal exactly 64 or 128, so a value of 192 sets neither IsAlarm nor
            // IsMotion.
            return new Operation.Video.PlaybackMetadata()
            {
                EndOADateTime = arg.EndDate.ToOADate(),
                IsAlarm = arg.Flags == 64,
                IsMotion = arg.Flags == 128,
                StartOADateTime = arg.StartDate.ToOADate()
            };
        }
    }
}
