namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// The state of a recorded video's player: stopped, paused, playing, or scanning forward or back at a
    /// multiple of the normal speed.
    /// </summary>
    public enum VideoState
    {
        Stopped,
        Paused,
        Playing,
        Forwarding,
        ContinuousRewinding,
        Rewinding_x2,
        Rewinding_x4,
        Rewinding_x8,
        Rewinding_x16,
        Rewinding_x32,
        Rewinding_x64,
        Rewinding_x128,
        Fastforwarding_x2,
        Fastforwarding_x4,
        Fastforwarding_x8,
        Fastforwarding_x16,
        Fastforwarding_x32,
        Fastforwarding_x64,
        Fastforwarding_x128
    }
}
