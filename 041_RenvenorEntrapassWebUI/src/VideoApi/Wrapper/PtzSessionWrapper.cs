/*
 * Wraps the native PTZ functions so callers never handle session handles. The constructor opens a
 * session for one pane on a library handle. Move, run and preset-edit calls go through
 * SessionAwareAPICall, which reopens the session and retries once on a session timeout; a native
 * result of 0 counts as success. The preset list is read as XML and re-requested once on a fresh
 * session if the text comes back empty. GetCameraInfo makes a single call with no retry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Renvenor.Entrapass.Web.UI.Operation.Video;

namespace Renvenor.Entrapass.Web.UI.VideoApi.Wrapper
{
    /// <summary>
    /// Utility wrapper over the API - attempts to hide all session handling
    /// </summary>
    public class PtzSessionWrapper
    {
        #region dll imports

        /// <summary>
        /// Because the path is absolute, every import here loads the library from this exact
        /// location.
        /// </summary>
        internal const string API_VIDEO_DLL_PATH = "C:\\Windows\\System32\\epSLVideoLibrary.dll";

        [DllImport(API_VIDEO_DLL_PATH, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern nint PTZCreateSession(nint theVideoHandle, int thePaneIndex);

        [DllImport(API_VIDEO_DLL_PATH, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern void PTZCloseSession(nint theVideoHandle, nint thePtzSessionHandle);

        [DllImport(API_VIDEO_DLL_PATH, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int PTZMoveCamera(nint theVideoHandle, nint thePtzSessionHandle,
            PtzMoveCommandType theCommand, PtzSpeedType theSpeed);

        [DllImport(API_VIDEO_DLL_PATH, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int PTZRun(nint theVideoHandle, nint thePtzSessionHandle,
            PtzRunCommandType theCommand, int theNumber);

        /// <summary>
        /// The returned wide string is marshaled into a .NET string.
        /// </summary>
        [DllImport(API_VIDEO_DLL_PATH, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public static extern string PTZGetInfo(nint theVideoHandle, nint thePtzSessionHandle,
            PtzGetInfoCommandType theCommand);

        [DllImport(API_VIDEO_DLL_PATH, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int PTZEditPreset(nint theVideoHandle, nint thePtzSessionHandle,
            PtzEditPresetCommandType theCommand, int thePresetNumber,
            [MarshalAs(UnmanagedType.LPWStr)] string thePresetName);

        #endregion

        /// <summary>
        /// sessionHandle is replaced whenever a retry opens a new session.
        /// </summary>
        private nint libraryHandle = IntPtr.Zero;
        private nint sessionHandle = IntPtr.Zero;
        private int paneIndex;

        /// <summary>
        /// The session is opened here; a zero handle is not checked until a retry path runs.
        /// </summary>
        public PtzSessionWrapper(nint libraryHandle, int paneIndex)
        {
            this.libraryHandle = libraryHandle;
            this.paneIndex = paneIndex;
            sessionHandle = PTZCreateSession(this.libraryHandle, this.paneIndex);
        }

        /// <summary>
        /// Returns true only when the native call returns 0; any other status becomes false.
        /// </summary>
        public bool MoveCamera(PtzMoveCommandType theCommand, PtzSpeedType theSpeed)
        {
            return SessionAwareAPICall(() => PTZMoveCamera(libraryHandle, sessionHandle, theCommand, theSpeed)) == 0;
        }

        public bool RunCamera(PtzRunCommandType theCommand, int theNumber)
        {
            return SessionAwareAPICall(() => PTZRun(libraryHandle, sessionHandle, theCommand, theNumber)) == 0;
        }

        public bool EditCameraPreset(PtzEditPresetCommandType theCommand, int theNumber, string theName)
        {
            return SessionAwareAPICall(() => PTZEditPreset(libraryHandle, sessionHandle, theCommand, theNumber, theName)) == 0;
        }

        /// <summary>
        /// Returns the raw pattern-list text without parsing it or retrying.
        /// </summary>
        public string GetCameraInfo()
        {
            const PtzGetInfoCommandType infoCommand = PtzGetInfoCommandType.GetPatternList;
            return PTZGetInfo(libraryHandle, sessionHandle, infoCommand);
        }

        /// <summary>
        /// Return the preset list
        /// </summary>
        /// <returns>the preset list</returns>
        public IEnumerable<PtzPreset> GetPresetList()
        {
            const PtzGetInfoCommandType infoCommand = PtzGetInfoCommandType.GetPresetList;
            string info = PTZGetInfo(libraryHandle, sessionHandle, infoCommand);
            IEnumerable<PtzPreset> presets = ToPresetList(info);
            // ToPresetList returns an empty list only for null or empty text, so only that case
            // retries. XML with a count of 0 yields null and is returned as is. If the retry is
            // also empty, the empty list is returned.
            if (presets != null && presets.Count() == 0)
            {   // maybe the session expired - retry
                sessionHandle = PTZCreateSession(libraryHandle, paneIndex);
                presets = ToPresetList(PTZGetInfo(libraryHandle, sessionHandle, infoCommand));
            }
            return presets;
        }

        // retries API calls once
        private int SessionAwareAPICall(Func<int> apiCall)
        {
            if (apiCall != null)
            {
                int result = apiCall();
                // Only a session timeout triggers the retry; every other status is returned
                // unchanged.
                if (result == (int)VideoApiStatus.VERROR_PTZ_SESSION_TIMEOUT)
                {   // allocate a new ptz session and retry
                    sessionHandle = PTZCreateSession(libraryHandle, paneIndex);
                    // If the new session could not be created, the original VERROR_PTZ_SESSION_TIMEOUT
                    // result is returned.
                    if (sessionHandle != IntPtr.Zero)
                        result = apiCall();
                }
                return result;
            }
            else
                throw new InvalidOperationException("PTZSessionWrapper.SessionAwareAPICall: Cannot pass a null apiCall function");
        }

        /// <summary>
        /// Returns an empty list for null or empty text, null when the count is zero or less, and
        /// otherwise the deserialized Presets list.
        /// </summary>
        private IEnumerable<PtzPreset> ToPresetList(string info)
        {
            if (string.IsNullOrEmpty(info))
                return new List<PtzPreset>();

            using (TextReader reader = new StringReader(info))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(PtzCameraXml));
                PtzCameraXml cameraPresets = (PtzCameraXml)serializer.Deserialize(reader);
                // Preset elements are ignored when the count is zero or less, even if they are
                // present.
                if (cameraPresets.CameraPresetCount > 0)
                    return cameraPresets.Presets;
                else
                    return null;
            }
        }
    }
}
