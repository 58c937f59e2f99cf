using System;

namespace SELRABEX.CompositeClipUtil {
    /// <summary>
    /// Indicates the stage of export progress.
    /// </summary>
    public enum EProgressStatus {
        /// <summary>
        /// The export process has progressed.
        /// </summary>
        Progress,
        /// <summary>
        /// The pre-analysis phase of 2-pass composition has progressed.
        /// </summary>
        Phase1Progress,
        /// <summary>
        /// The composition phase of 2-pass composition has progressed.
        /// </summary>
        Phase2Progress,
        /// <summary>
        /// The export completed successfully.
        /// </summary>
        Complete,
        /// <summary>
        /// The export phase was canceled by the user.
        /// </summary>
        Canceled,
        /// <summary>
        /// The export halted since one of the drives ran out of space.
        /// </summary>
        DriveFull,
        /// <summary>
        /// The export failed, and cannot continue.
        /// </summary>
        Error,
    }
    /// <summary>
    /// The type of a stream, e.g. audio or video.
    /// </summary>
    public enum EStreamType {
        /// <summary>
        /// Video stream.
        /// </summary>
        Video,
        /// <summary>
        /// Audio stream.
        /// </summary>
        Audio,
    }

    /// <summary>
    /// Watermark alignment/position.
    /// </summary>
    public enum EStreamWaterMarkAlignment {
        /// <summary>
        /// Stretch to fit the video frame.
        /// </summary>
        Stretch,
        /// <summary>
        /// Centred in the video frame.
        /// </summary>
        Centre,
        /// <summary>
        /// Align to the top-left corner of the video frame.
        /// </summary>
        TopLeft,
        /// <summary>
        /// Align to the top-centre of the video frame.
        /// </summary>
        TopCentre,
        /// <summary>
        /// Align to the top-right corner of the video frame.
        /// </summary>
        TopRight,
        /// <summary>
        /// Align to the centre-left edge of the video frame.
        /// </summary>
        CentreLeft,
        /// <summary>
        /// Align to the centre-right edge of the video frame.
        /// </summary>
        CentreRight,
        /// <summary>
        /// Align to the bottom-left corner of the video frame.
        /// </summary>
        BottomLeft,
        /// <summary>
        /// Align to the bottom-centre of the video frame.
        /// </summary>
        BottomCentre,
        /// <summary>
        /// Align to the bottom-right corner of the video frame.
        /// </summary>
        BottomRight
    }
    /// <summary>
    /// The types of a stream.
    /// </summary>
    public enum EStreamTypes {
        /// <summary>
        /// No stream.
        /// </summary>
        None = 0,
        /// <summary>
        /// Video stream only.
        /// </summary>
        Video = 1,
        /// <summary>
        /// Audio stream only.
        /// </summary>
        Audio = 2,
        /// <summary>
        /// Audio and video stream.
        /// </summary>
        AudioVideo = Video | Audio
    }
    /// <summary>
    /// Performance hint/operating mode.
    /// </summary>
    public enum EStreamConfigBasicQuality {
        /// <summary>
        /// No audio or video.
        /// </summary>
        NoAv,
        /// <summary>
        /// Don't output any media, but perform analysis on whole composition and media.
        /// </summary>
        InfoOnly,
        /// <summary>
        /// Low-quality audio and/or video.
        /// </summary>
        Low,
        /// <summary>
        /// Medium-quality audio and/or video.
        /// </summary>
        Medium,
        /// <summary>
        /// High-quality audio and/or video.
        /// </summary>
        High,
    }
}
