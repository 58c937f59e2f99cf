using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A schedule as the lists name it: its id and description.
    /// </summary>
    public class LightComponentOfScheduleInfo
    {
        public LightComponentOfScheduleInfo(LightComponentOfScheduleDTO dto)
        {
            Id = dto.ID;
            Description = dto.Description;
        }

        public LightComponentOfScheduleInfo(SmartLinkDataRow row)
        {
            Id = row.GetItemValue("PKDATA");
            Description = row.GetItemValue("DESCRIPTION");
        }

        public string Id { get; private set; }

        public string Description { get; private set; }
    }
}
