namespace Renvenor.Entrapass.Business.Video.Ptz
{
    /// <summary>
    /// The speed of a PTZ camera's move.
    /// </summary>
    public enum PtzSpeedType
    {
        STOP,
        LOW,
        HIGH
    }
}
