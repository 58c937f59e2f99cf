namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow LineType; the other members are the names callers use.
    /// </summary>
    public enum LineTypes
    {
        Tone = 0,
        Pulse = 1
    }
}
