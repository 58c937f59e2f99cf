/*
 * Names the playback states a video can be in.
 */
namespace Renvenor.Entrapass.Views.Operation.Video
{
    public enum VideoState
    {
        /// <summary>
        /// Implicitly zero, so default VideoState values read as Stopped.
        /// </summary>
        Stopped,
        IsPlaying,
        Paused,
        Resumed,
    }
}
