namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A door as the lists and the operation screens show it (the door page opens on it).
    /// </summary>
    public class LightComponentOfDoorInfo
    {
    }
}
