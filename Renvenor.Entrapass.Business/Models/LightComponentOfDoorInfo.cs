using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A door as the lists and the operation screens show it (the door page opens on it): its id,
    /// its description and the gateway, site or cluster it is shown under.
    /// </summary>
    public class LightComponentOfDoorInfo
    {
        public LightComponentOfDoorInfo()
        {
        }

        public LightComponentOfDoorInfo(LightComponentDTO dto)
        {
            ID = dto.ID;
            Description = dto.Description;
        }

        public string ID { get; set; }

        public string Description { get; set; }

        public string GetawaySiteId { get; set; }
    }
}
