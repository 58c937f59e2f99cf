namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A input as the lists and the operation screens show it (the input page opens on it).
    /// </summary>
    public class LightComponentOfInputInfo
    {
    }
}
