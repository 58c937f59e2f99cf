namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A relay as the lists and the operation screens show it (the relay page opens on it).
    /// </summary>
    public class LightComponentOfRelayInfo
    {
    }
}
