using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A map of the map list (a row of the generic list of graphics): its id and description.
    /// </summary>
    public class MapInfo
    {
        public MapInfo(SmartLinkDataRow row)
        {
            var info = new GenericInfo(row);
            ID = info.ID;
            Description = info.Description;
        }

        public string ID { get; private set; }

        public string Description { get; private set; }
    }
}
