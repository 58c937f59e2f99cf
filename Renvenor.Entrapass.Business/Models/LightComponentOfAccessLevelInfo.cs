using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// An access level as the lists name it: its id and description.
    /// </summary>
    public class LightComponentOfAccessLevelInfo
    {
        public LightComponentOfAccessLevelInfo()
        {
        }

        public LightComponentOfAccessLevelInfo(LightComponentOfAccessLevelDTO dto)
        {
            Id = dto.ID;
            Description = dto.Description;
        }

        public string Id { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// The server's light component for this one (the access level queries take it).
        /// </summary>
        public LightComponentOfAccessLevelDTO ToDTO()
        {
            return new LightComponentOfAccessLevelDTO { ID = Id, Description = Description };
        }
    }
}
