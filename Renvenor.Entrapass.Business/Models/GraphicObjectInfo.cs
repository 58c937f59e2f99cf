using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// An object placed on a map: the component it shows (its id, description, type, and sub-type
    /// for an intrusion component) and its place on the map.
    /// </summary>
    public class GraphicObjectInfo
    {
        public GraphicObjectInfo(GraphicObjectDTO dto)
        {
            ID = dto.ID;
            ComponentID = dto.ComponentID;
            Description = dto.ComponentDescription;
            ComponentType type;
            Object = System.Enum.TryParse(dto.Object, true, out type) ? type : ComponentType.None;
            SubObject = dto.SubObject;
            XPosition = dto.XPosition;
            YPosition = dto.YPosition;
        }

        public string ID { get; private set; }

        public string ComponentID { get; private set; }

        public string Description { get; private set; }

        public ComponentType Object { get; private set; }

        public string SubObject { get; private set; }

        public double XPosition { get; private set; }

        public double YPosition { get; private set; }
    }
}
