/*
 * Runs a native video export for one camera and time range. StartExport creates an export handle
 * bound to the callback delegate, builds an XML request from the camera fields and the OLE
 * Automation date range, and starts the export. CancelExport cancels the export and removes the
 * handle. Progress reaches the caller through the callback as a message ID, a numeric value and an
 * export ID. Each native sequence is bracketed by _fpreset calls that reset the floating-point
 * package before and after.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace Renvenor.Entrapass.Web.UI.VideoApi.Wrapper
{
    public class VideoExportWrapper : VideoWrapperBase
    {
        /// <summary>
        /// Must match the signature that the native library calls back with.
        /// </summary>
        public delegate void TVideoSegmentExportCallback(int MessageID, double Info, int ExportID);

        /// <summary>
        /// Named without a path, so the library is found through the normal DLL search, unlike the
        /// full path in PtzSessionWrapper.
        /// </summary>
        [DllImport("epSLVideoLibrary.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern nint VideoExportCreateHandle(nint callback);

        /// <summary>
        /// The length is the number of UTF-16 characters in the array; no terminator is added.
        /// </summary>
        [DllImport("epSLVideoLibrary.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int VideoExportStart(nint theVideoHandle, char[] theXMLString, int theLength);

        [DllImport("epSLVideoLibrary.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern void VideoExportCancel(nint theVideoHandle);

        /// <summary>
        /// The native side holds only a function pointer, so this reference must stay reachable
        /// while an export runs.
        /// </summary>
        private TVideoSegmentExportCallback exportCallback;

        private Action exportVideoCompleted;

        private Action exportVideoError;

        public VideoExportWrapper(TVideoSegmentExportCallback callback)
        {
            exportCallback = callback;
        }

        public int StartExport(CameraStructure cameraStructure, double startOADate, double endOADate)
        {
            NativeWrapper._fpreset();
            // A new handle is created on every start and stored in the base class's VideoHandle,
            // replacing any earlier value.
            VideoHandle = VideoExportCreateHandle(Marshal.GetFunctionPointerForDelegate(exportCallback));
            string segmentInfo = CreateVideoExportXML(cameraStructure, startOADate, endOADate);

            // Returns the native status unchanged.
            int result = VideoExportStart(VideoHandle, segmentInfo.ToCharArray(), segmentInfo.Length);
            NativeWrapper._fpreset();

            return result;
        }

        /// <summary>
        /// The order is cancel, then release the handle, then reset the floating-point package; the
        /// handle is not valid after this.
        /// </summary>
        public void CancelExport()
        {
            NativeWrapper._fpreset();
            VideoExportCancel(VideoHandle);
            RemoveHandle();
            NativeWrapper._fpreset();
            Dispose();
        }

        public void RemoveHandle()
        {
            VideoLibraryRemoveHandle(VideoHandle);
        }

        /// <summary>
        /// Has an empty body.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Only the login, password and file name values are XML-escaped; a '&lt;' or '&amp;' in
        /// any other field would produce malformed XML.
        /// </summary>
        private string CreateVideoExportXML(CameraStructure cameraInfo, double startOADate, double endOADate)
        {
            // Builds a request with exactly one playback and one camera at position 0.
            // MustLoginAPI defaults to "1" when null, FileName is an empty element, and the server
            // and workstation deltas are fixed at 0. DVRLocalTimeToUTCDelta goes through
            // decimal.Parse with the current culture, so a null value throws ArgumentNullException
            // and non-numeric text throws FormatException.
            return new StringBuilder()
                .Append("<VideoPlaybackRequest>")
                .Append("<VideoPlaybackCount>")
                .Append("1")
                .Append("</VideoPlaybackCount>")
                .Append("<VideoPlaybacks>")
                .Append("<VideoPlayback>")
                .Append("<Vendor>")
                .Append(cameraInfo.Vendor)
                .Append("</Vendor>")
                .Append("<Online>")
                .Append(cameraInfo.Online)
                .Append("</Online>")
                .Append("<IPAddress>")
                .Append(cameraInfo.IPAddress)
                .Append("</IPAddress>")
                .Append("<CommPort>")
                .Append(cameraInfo.CommPort)
                .Append("</CommPort>")
                .Append("<IPPort>")
                .Append(cameraInfo.IPPort)
                .Append("</IPPort>")
                .Append("<MustLoginAPI>")
                .Append(cameraInfo.MustLoginAPI ?? "1")
                .Append("</MustLoginAPI>")
                .Append("<DomainName>")
                .Append(cameraInfo.DomainName)
                .Append("</DomainName>")
                .Append("<LoginName>")
                 .Append(SecurityElement.Escape(cameraInfo.LoginName))
                .Append("</LoginName>")
                .Append("<Password>")
                .Append(SecurityElement.Escape(cameraInfo.Password))
                .Append("</Password>")
                .Append("<Model>")
                .Append(cameraInfo.Model)
                .Append("</Model>")
                .Append("<StartDate>"+ startOADate.ToStringInvariant() + "</StartDate>")
                .Append("<EndDate>" + endOADate.ToStringInvariant() + "</EndDate>")
                .Append("<FileName />")
                .Append("<DVRLocalTimeToUTCDelta>")
                .Append(decimal.Parse(cameraInfo.DVRLocalTimeToUTCDelta))
                .Append("</DVRLocalTimeToUTCDelta>")
                .Append("<DVRLocalTimeToServerDelta>")
                .Append(0)
                .Append("</DVRLocalTimeToServerDelta>")
                .Append("<DVRLocalTimeToWorkstationDelta>")
                .Append(0)
                .Append("</DVRLocalTimeToWorkstationDelta>")
                .Append("<CameraCount>")
                .Append(1)
                .Append("</CameraCount>")
                .Append("<Cameras>")
                .Append("<Camera>")
                .Append("<Position>0</Position>")
                .Append("<CameraNumber>")
                .Append(cameraInfo.CameraNumber)
                .Append("</CameraNumber>")
                .Append("</Camera>")
                .Append("</Cameras>")

                .Append("<VideoExportFormat>")
                .Append(cameraInfo.VideoExportFormat)
                .Append("</VideoExportFormat>")

                .Append("<FileExtensionAutoAdjust>")
                .Append(cameraInfo.FileExtensionAutoAdjust)
                .Append("</FileExtensionAutoAdjust>")

                .Append("<FileNameNative>")
                .Append(SecurityElement.Escape(cameraInfo.FileNameNative))
                .Append("</FileNameNative>")

                .Append("<PKMatrix>")
                .Append(cameraInfo.PkCamera)
                .Append("</PKMatrix>")


                .Append("<FileNameAVI>")
                .Append(SecurityElement.Escape(cameraInfo.FileNameAVI))
                .Append("</FileNameAVI>")

                .Append("<RetryNumberMax>")
                .Append(cameraInfo.RetryNumberMax)
                .Append("</RetryNumberMax>")

                .Append("<RetryDelay>")
                .Append(cameraInfo.RetryDelay)
                .Append("</RetryDelay>")

                .Append("<WanMode>")
                .Append(cameraInfo.WanMode)
                .Append("</WanMode>")

                .Append("<SecureConnection>")
                .Append(cameraInfo.SecureConnection)
                .Append("</SecureConnection>")

                .Append("<ExportID>")
                .Append(cameraInfo.ExportID)
                .Append("</ExportID>")

                .Append("</VideoPlayback>")
                .Append("</VideoPlaybacks>")
                .Append("</VideoPlaybackRequest>").ToString();
        }

        public override int SetSize(int panel, int width, int height)
        {
            throw new NotImplementedException();
        }
    }
}
