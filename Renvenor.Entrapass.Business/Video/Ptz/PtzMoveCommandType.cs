namespace Renvenor.Entrapass.Business.Video.Ptz
{
    /// <summary>
    /// A move of a PTZ camera: pan left or right, tilt up or down, or the stop of a pan or a tilt.
    /// </summary>
    public enum PtzMoveCommandType
    {
        LEFT,
        RIGHT,
        STOP_PAN,
        UP,
        DOWN,
        STOP_TILT
    }
}
