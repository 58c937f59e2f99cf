namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Maps
{
    /// <summary>
    /// A component placed on a map.
    /// </summary>
    public class MapObjectModel : DataComponentModel
    {
    }
}
