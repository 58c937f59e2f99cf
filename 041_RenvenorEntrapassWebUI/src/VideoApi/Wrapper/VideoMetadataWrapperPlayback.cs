/*
 * Runs a metadata search through a native video library. A caller creates a handle with a result
 * callback, starts a search for a set of cameras and a date range, and may cancel the search or
 * recreate the handle. StartMetadataSearch groups the cameras by server IP address, builds an XML
 * request with one VideoPlayback block per server, and passes it to the native start call. The
 * native side replies through VideoSearchMetadataCallback, which parses the XML, converts each
 * playback into the Operation.Video types and clips every metadata interval to its playback's
 * dates before passing the result to the stored callback. The handle, the callback and the
 * clipping range are instance state shared across these calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.Web.UI.VideoApi.Wrapper
{
    public class VideoMetadataWrapperPlayback
    {
        internal const string API_VIDEO_PATH_DLL = @"C:\Windows\System32\epSLVideoLibrary.dll";
        /// <summary>
        /// Kept in a field so the delegate whose function pointer is given to the native library
        /// stays reachable, and is not collected, for as long as this object lives.
        /// </summary>
        private TVideoSearchMetadataCallback videoSearchMetadataCallback;
        /// <summary>
        /// Holds the raw parsed reply from the latest callback; it is null when the reply held no
        /// playback with camera metadata.
        /// </summary>
        public IEnumerable<VideoCameraPlayback> Metadata;
        /// <summary>
        /// Holds the playback range used to clip metadata intervals; CreateMetaObject overwrites
        /// this field and endOADate for each playback before that playback's cameras are converted.
        /// </summary>
        private double startOADate;
        private double endOADate;
        private Action<IEnumerable<Operation.Video.VideoCameraPlayback>> callback;
        /// <summary>
        /// Stays zero until VideoSearchMetadataCreateHandle runs, so that method must be called
        /// before a search is started or cancelled.
        /// </summary>
        private IntPtr libraryHandle = IntPtr.Zero;

        public VideoMetadataWrapperPlayback()
        {
            videoSearchMetadataCallback = VideoSearchMetadataCallback;
        }

        /// <summary>
        /// Returns the start date of the playback converted most recently, because CreateMetaObject
        /// overwrites the field during conversion.
        /// </summary>
        public double StartOADate
        {
            get => startOADate;
            set => startOADate = value;
        }

        [DllImport(API_VIDEO_PATH_DLL, EntryPoint = "VideoSearchMetadataCreateHandle", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr VideoSearchMetadataCreateHandle(IntPtr callback);

        [DllImport(API_VIDEO_PATH_DLL, EntryPoint = "VideoSearchMetadataStart", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern int VideoSearchMetadataStart(IntPtr theVideoHandle, Int32 theRequestID, char[] theXMLString, Int32 theXMLLength);

        [DllImport(API_VIDEO_PATH_DLL, EntryPoint = "VideoSearchMetadataCancel", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern void VideoSearchMetadataCancel(IntPtr theVideoHandle);

        [DllImport(API_VIDEO_PATH_DLL, EntryPoint = "VideoLibraryRemoveHandle", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern void VideoLibraryRemoveHandle(IntPtr theVideoHandle);

        public delegate void TVideoSearchMetadataCallback(Int32 requestId, Int32 errorCode, [MarshalAs(UnmanagedType.LPWStr)] String xmlBuffer, Int32 xmlBufferLength);

        /// <summary>
        /// Stores the result callback, then registers the handler's function pointer with the
        /// native library and keeps the returned handle; NativeWrapper._fpreset is called both
        /// before and after the native call.
        /// </summary>
        public void VideoSearchMetadataCreateHandle(Action<IEnumerable<Operation.Video.VideoCameraPlayback>> callback)
        {
            this.callback = callback;
            NativeWrapper._fpreset();
            libraryHandle = VideoSearchMetadataCreateHandle(Marshal.GetFunctionPointerForDelegate(videoSearchMetadataCallback));
            NativeWrapper._fpreset();
        }

        [AllowReversePInvokeCalls]
        public void VideoSearchMetadataCallback(Int32 requestId, Int32 errorCode, [MarshalAs(UnmanagedType.LPWStr)] String xmlBuffer, Int32 xmlBufferLength)
        {
            // Parsing returns null when there are no playbacks or no playback has camera metadata,
            // and an empty result is then reported.
            Metadata = ParsePlaybacksFromXml(xmlBuffer);
            // Select is lazy, so conversion and the clipping it does run only when the receiver
            // enumerates the result, and run again on each enumeration.
            var response = Metadata?.Select(CreateMetaObject) ?? Enumerable.Empty<Operation.Video.VideoCameraPlayback>();
            callback?.Invoke(response);
        }

        /// <summary>
        /// Sets the clipping range from this playback before the initializer converts its cameras,
        /// so each camera's intervals are clipped to their own playback's dates.
        /// </summary>
        private Operation.Video.VideoCameraPlayback CreateMetaObject(VideoCameraPlayback metaData)
        {
            startOADate = metaData.StartDate;
            endOADate = metaData.EndDate;
            return new Operation.Video.VideoCameraPlayback()
            {
                EndDate = metaData.EndDate,
                StartDate = metaData.StartDate,
                IPAddress = metaData.IPAddress,
                CamerasMetadata = metaData.CamerasMetadata.Select(CreateCameraMetadata).ToList()
            };
        }

        private Operation.Video.PlaybackMetadataForCamera CreateCameraMetadata(PlaybackMetadataForCamera arg)
        {
            // Keeps only the intervals that overlap the range, and the loop below then clips them
            // to it. Example: with a range of 100.0 to 101.0, an interval from 99.5 to 100.5 is
            // kept and becomes 100.0 to 100.5, while one from 101.2 to 101.5 is dropped because it
            // starts after the end.
            var returnVal = new Operation.Video.PlaybackMetadataForCamera()
            {
                CameraNumber = arg.CameraNumber,
                IpAddress = arg.IpAddress,
                MetadataCount = arg.MetadataCount,
                Position = arg.Position,
                Metadata = arg.Metadata
                    .Where(m => m.EndOADateTime >= startOADate && m.StartOADateTime <= endOADate)
                    .Select(CreateMetadata).ToList()
            };
            // Clipping edits the new copies made by CreateMetadata, so the parsed Metadata list
            // keeps its original times.
            returnVal.Metadata.ForEach(m =>
            {
                m.StartOADateTime = Math.Max(m.StartOADateTime, startOADate);
                m.EndOADateTime = Math.Min(m.EndOADateTime, endOADate);
            });
            return returnVal;
        }

        private Operation.Video.PlaybackMetadata CreateMetadata(PlaybackMetadata arg)
        {
            return new Operation.Video.PlaybackMetadata()
            {
                EndOADateTime = arg.EndOADateTime,
                IsAlarm = arg.IsAlarm,
                IsMotion = arg.IsMotion,
                StartOADateTime = arg.StartOADateTime
            };
        }

        /// <summary>
        /// Removes the current native handle and creates a new one registered to the same handler,
        /// so the stored callback stays in effect.
        /// </summary>
        public void ReinitializeHandle()
        {
            NativeWrapper._fpreset();
            VideoLibraryRemoveHandle(libraryHandle);
            libraryHandle = VideoSearchMetadataCreateHandle(Marshal.GetFunctionPointerForDelegate(videoSearchMetadataCallback));
            NativeWrapper._fpreset();
        }

        /// <summary>
        /// The request ID is always 0 here. Results come back through the handler that was
        /// registered when the handle was created.
        /// </summary>
        public void StartMetadataSearch(IEnumerable<CameraStructure> cameraInfo, DateTime startDate, DateTime endDate)
        {
            NativeWrapper._fpreset();
            var serverInfos = GroupCamerasByServer(cameraInfo);
            // The request is passed as a char array together with its length in characters.
            var xml = GetPlaybackXml(serverInfos, startDate, endDate).ToCharArray();
            VideoSearchMetadataStart(libraryHandle, 0, xml, xml.Length);
            NativeWrapper._fpreset();
        }

        public void StopMetadataSearch()
        {
            VideoSearchMetadataCancel(libraryHandle);
        }

        /// <summary>
        /// Groups cameras by IPAddress so that each server appears once in the request. Every group
        /// holds at least one camera, which GetPlaybackXml relies on when it reads server settings
        /// from the first entry. A null IPAddress makes the dictionary throw.
        /// </summary>
        private IEnumerable<IList<CameraStructure>> GroupCamerasByServer(IEnumerable<CameraStructure> cameraInfo)
        {
            var serverGroups = new Dictionary<string, IList<CameraStructure>>();
            cameraInfo.ForEach(info =>
            {
                var ipAddress = info.IPAddress;
                if (!serverGroups.ContainsKey(ipAddress))
                {
                    serverGroups.Add(ipAddress, new List<CameraStructure>());
                }
                serverGroups[ipAddress].Add(info);
            });
            return serverGroups.Values;
        }

        /// <summary>
        /// Builds the request by string concatenation; the login and password values are XML escaped.
        /// </summary>
        private string GetPlaybackXml(IEnumerable<IList<CameraStructure>> cameraInfos, DateTime startDate, DateTime endDate)
        {
            var videoPlaybacks = new StringBuilder();
            // Server-level settings come only from the first camera of each group, so those
            // settings on later cameras with the same IP address are not written.
            cameraInfos.ForEach(serverGroup =>
            {
                var cameras = new StringBuilder();
                foreach (var camera in serverGroup)
                {
                    // Position is always written as 0; only the camera number changes from camera
                    // to camera.
                    cameras.Append(@"<Camera>")
                        .Append(@"<Position>").Append(0).Append(@"</Position>")
                        .Append(@"<CameraNumber>").Append(camera.CameraNumber).Append(@"</CameraNumber>")
                        .Append(@"</Camera>");
                }
                // decimal.Parse uses the current culture and throws on a delta that is not a
                // number. Both dates are written as OLE Automation day values through
                // ToStringInvariant.
                videoPlaybacks.Append(@"<VideoPlayback>")
                    .Append(@"<Vendor>").Append(serverGroup[0].Vendor).Append(@"</Vendor>")
                    .Append(@"<Online>").Append(serverGroup[0].Online).Append(@"</Online>")
                    .Append(@"<IPAddress>").Append(serverGroup[0].IPAddress).Append(@"</IPAddress>")
                    .Append(@"<IPPort>").Append(serverGroup[0].IPPort).Append(@"</IPPort>")
                    .Append(@"<CommPort>").Append(serverGroup[0].CommPort).Append(@"</CommPort>")
                    .Append(@"<WanMode>").Append(serverGroup[0].WanMode).Append(@"</WanMode>")
                    .Append(@"<SecureConnection>").Append(serverGroup[0].SecureConnection).Append(@"</SecureConnection>")
                    .Append(@"<MustLoginAPI>").Append(serverGroup[0].MustLoginAPI).Append(@"</MustLoginAPI>")
                    .Append(@"<DomainName>").Append(serverGroup[0].DomainName).Append(@"</DomainName>")
                    .Append(@"<LoginName>").Append(SecurityElement.Escape(serverGroup[0].LoginName)).Append(@"</LoginName>")
                    .Append(@"<Password>").Append(SecurityElement.Escape(serverGroup[0].Password)).Append(@"</Password>")
                    .Append(@"<Model>").Append(serverGroup[0].Model).Append(@"</Model>")
                    .Append(@"<DVRLocalTimeToUTCDelta>").Append(decimal.Parse(serverGroup[0].DVRLocalTimeToUTCDelta)).Append(@"</DVRLocalTimeToUTCDelta>")
                    .Append("<StartDate>" + startDate.ToOADate().ToStringInvariant() + "</StartDate>")
                    .Append("<EndDate>" + endDate.ToOADate().ToStringInvariant() + "</EndDate>")
                    .Append(@"<CameraCount>").Append(serverGroup.Count).Append(@"</CameraCount>")
                    .Append(@"<Cameras>").Append(cameras).Append(@"</Cameras>")
                    .Append(@"</VideoPlayback>");
            });
            // VideoPlaybackCount is the number of server groups, which equals the number of
            // VideoPlayback blocks appended above.
            var xmlValue = new StringBuilder().Append(@"<VideoPlaybackRequest>")
                .Append(@"<VideoPlaybackCount>").Append(cameraInfos.Count()).Append(@"</VideoPlaybackCount>")
                .Append(@"<VideoPlaybacks>").Append(videoPlaybacks).Append(@"</VideoPlaybacks>")
                .Append(@"</VideoPlaybackRequest>");
            return xmlValue.ToString();
        }

        public List<VideoCameraPlayback> ParsePlaybacksFromXml(String xml)
        {
            string rootElementName = "VideoPlaybacks";
            string elementStart = @"<" + rootElementName + @">";
            string elementEnd = @"</" + rootElementName + @">";
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }
            // Takes the last opening tag and the first closing tag. If the opening tag is missing
            // or the closing tag comes first, the reply is treated as empty. Example: for
            // "<R><VideoPlaybacks>…</VideoPlaybacks></R>", startIdx is 3 and the length adds the
            // 17 characters of the closing tag, so the piece runs through the closing tag.
            int startIdx = xml.LastIndexOf(elementStart);
            int endIdx = xml.IndexOf(elementEnd);
            if (startIdx < 0 || endIdx < startIdx)
            {
                return null;
            }
            string xmlPiece = xml.Substring(startIdx, endIdx - startIdx + elementEnd.Length);

            using (TextReader reader = new StringReader(xmlPiece))
            {
                // Deserialize throws InvalidOperationException if the cut piece is not well-formed
                // XML.
                XmlSerializer deserializer = new XmlSerializer(typeof(VideoPlaybackXml));
                VideoPlaybackXml playbackInfo = (VideoPlaybackXml)deserializer.Deserialize(reader);
                if (playbackInfo.VideoCameraPlaybacks.Count() > 0)
                {
                    if (playbackInfo.VideoCameraPlaybacks.Any(p => p.CamerasMetadata.Count > 0))
                    {
                        // Copies each playback's IPAddress onto its camera entries, and
                        // CreateCameraMetadata later passes that IpAddress through to the result.
                        playbackInfo.VideoCameraPlaybacks.ForEach(cp => cp.CamerasMetadata.ForEach(c => c.IpAddress = cp.IPAddress));
                        return playbackInfo.VideoCameraPlaybacks;
                    }
                }
                return null;
            }
        }
    }


}
