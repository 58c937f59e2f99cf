using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A floor group as the lists name it: its id and description.
    /// </summary>
    public class LightComponentOfFloorGroupInfo
    {
        public LightComponentOfFloorGroupInfo(LightComponentDTO dto)
        {
            ID = dto.ID;
            Description = dto.Description;
        }

        public string ID { get; private set; }

        public string Description { get; private set; }
    }
}
