/*
 * Gathers the video view's value sets: camera grid layouts, playback modes, screen and heartbeat
 * states, package kinds, and video API status and message codes. VideoState holds the playback
 * state as bit flags. Numbers matter wherever they are set explicitly or depend on declaration
 * order.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Video
{
    using System;

    /// <summary>
    /// Each value equals the camera count in its name, so (int)Camera13 is 13. No member exists for
    /// 2, 3, 5, 11, 12, 14 or 15, and 0 is not named.
    /// </summary>
    public enum CameraLayoutEnum
    {
        Camera1 = 1,
        Camera4 = 4,
        Camera6 = 6,
        Camera7 = 7,
        Camera8 = 8,
        Camera9 = 9,
        Camera10 = 10,
        Camera13 = 13,
        Camera16 = 16
    }

    public enum CameraMode
    {
        Live,
        PlayBack,
        Replay,
        Clip
    }

    public enum CameraScreenState
    {
        Default,
        FullScreen,
    }

    public enum CameraTypeEnum
    {
        Default,
        PTZ,
        Empty
    }

    public enum HeartbeatState
    {
        Beating,
        Stopped,
    }

    public enum PackageType
    {
        Edge,
        HDVR,
        TVR,
        Keypad,
    }

    /// <summary>
    /// Holds both error codes and event messages. The errors count up from VERROR_SUCCEEDED at 0 in
    /// declaration order, so inserting or reordering a member shifts every later code.
    /// </summary>
    public enum VideoApiStatus
    {
        #region Error Status

        /// <summary>
        /// At -1 it is below every error code; default(VideoApiStatus) is 0, which is
        /// VERROR_SUCCEEDED, not NonInit.
        /// </summary>
        NonInit = -1,

        VERROR_SUCCEEDED,

        VERROR_GENERIC_FAILED,

        VERROR_EXCEPTION,

        VERROR_NULL_HANDLE,

        VERROR_INVALID_PARAMETER,

        VERROR_INVALID_VENDOR,

        VERROR_VENDOR_NOT_SUPPORTED,

        VERROR_LIBRARY_NOT_ATTACHED,

        VERROR_LIBRARY_FILE_NOT_EXIST,

        VERROR_FAILED_VIDEO_COMPONENT_NULL,

        VERROR_PROCESS_EXITING,

        VERROR_PROCESS_CANCELLED,

        VERROR_PROCESS_TIMEOUT,

        VERROR_DVR_OFFLINE,

        VERROR_DVR_FAILED_TO_INIT,

        VERROR_DVR_FAILED_TO_CONNECT,

        VERROR_DVR_FAILED_TO_LOGIN,

        VERROR_DVR_MODEL_NOT_SUPPORTED,

        VERROR_INVALID_CAMERAS_COUNT,

        VERROR_INVALID_CAMERA_NUMBER,

        VERROR_VIDEO_VIEW_CELL_NUMBER_INVALID,

        VERROR_CANNOT_PROCESS_CAMERA,

        VERROR_DVR_FAILED_TO_STREAM_CAMERA,

        VERROR_DVR_FAILED_IN_SET_PRESET,

        VERROR_FAILED_GETTING_VIDEO_PLAYBACK,

        VERROR_DVR_FAILED_IN_SEARCH_API,

        VERROR_NO_VIDEO_AVAILABLE,

        VERROR_NO_VIDEO_YET_AVAILABLE,

        VERROR_DVR_TIMEOUT_NO_VIDEO_FRAMES_RECEIVED,

        VERROR_DVR_CONNECTION_DROPPED,

        VERROR_DVR_CONNECTION_LIMIT_REACHED,

        /// <summary>
        /// The two NOT_USED members hold 31 and 32 and keep every later code at its position.
        /// </summary>
        VERROR_NOT_USED_31,

        VERROR_NOT_USED_32,

        VERROR_API_NOT_SUPPORTED_BY_DVR,

        VERROR_VIDEO_COMPONENT_ALREADY_IN_PROCESS,

        VERROR_VENDOR_API_NOT_INSTALLED,

        VERROR_MULTIPLE_PLAYBACK_NOT_SUPPORTED,

        /// <summary> Used when saved video not exist or not compatible with the other error situation. </summary>
        VERROR_VIDEO_EXPORT_INVALID_VIDEO_FORMAT,

        VERROR_VIDEO_EXPORT_FILE_NOTCREATED,

        VERROR_VIDEO_EXPORT_AVI_FILE_NOTCREATED,

        VERROR_VIDEO_EXPORT_PACKAGING_TO_PELRERIAFORMAT,

        /// <summary>
        /// This member is 41 and has no trailing comma. The leading comma after #endregion
        /// continues the list, and the messages run from 1001 to 1006.
        /// </summary>
        VERROR_PTZ_SESSION_TIMEOUT

        #endregion

        #region Event Message

        , VIDEO_MESSAGE_GETVIDEO_COMPLETED = 1001 ///< Usually, Delivering the video once all frames fetch ended.

        , VIDEO_MESSAGE_DISPLAY_PROCESS_COMPLETED ///< Display completed has to be delivered for time line updates. 
        , VMESSAGE_VIDEO_EXPORT_GETVIDEO_PROGRESS ///< Existing Download video to previous.
        , VMESSAGE_VIDEO_EXPORT_CONVERT_TO_AVI_PROGRESS
        , VMESSAGE_VIDEO_EXPORT_SEGMENT_COMPLETED
        , VMESSAGE_VIDEO_EXPORT_WHOLE_PROCESS_COMPLETED
        #endregion
    }

    [Flags]
    public enum VideoState
    {
        Stopped = 0x0,
        Paused = 0x1,
        IsPlaying = 0x2,
        /// <summary>
        /// 0 + 2 + 1 gives 3, the same bits as IsPlaying | Paused, so this state also tests true
        /// for HasFlag(Paused).
        /// </summary>
        IsReversePlaying = Stopped + IsPlaying + Paused,
        IsFastForwardingX2 = 0x4, // 2X Slow speed, 0.5X 
        IsFastForwardingX4 = 0x8, // 4X Slow speed, 0.25X
        IsFastForwardingX8 = 0x10, // 8X Slow speed, 0.125X
        IsFastForwardingX16 = 0x20,
        IsFastForwardingX32 = 0x40,
        IsFastForwardingX64 = 0x80,
        IsFastForwardingX128 = 0x100,
        /// <summary>
        /// Each rewind value is a fast-forward bit plus Paused. For example, 0x5 is
        /// IsFastForwardingX2 | Paused and 0x101 is IsFastForwardingX128 | Paused.
        /// </summary>
        IsRewindingX2 = 0x5,
        IsRewindingX4 = 0x9,
        IsRewindingX8 = 0x11,
        IsRewindingX16 = 0x21,
        IsRewindingX32 = 0x41,
        IsRewindingX64 = 0x81,
        IsRewindingX128 = 0x101,
        /// <summary>
        /// 0x63 combines Paused, IsPlaying, IsFastForwardingX16 and IsFastForwardingX32, so HasFlag
        /// matches all four on it.
        /// </summary>
        IsPlayingBuffer = 0x63,
    }

    public enum VirtualKeypadDllStatus
    {
        VIRTUAL_KEYPAD_NOTINSTALLED, ///< Virtual keypad is not installed.
        VIRTUAL_KEYPAD_NEEDSUPDATE
    }
}
