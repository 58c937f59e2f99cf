namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A door that an access level opens, as the doors by access level report lists it.
    /// </summary>
    public class DoorByAccessLevelInfo
    {
        public string AccessLevelDescription { get; set; }
    }
}
