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
            ID = dto.ID;
            Description = dto.Description;
        }

        public LightComponentOfScheduleInfo(SmartLinkDataRow row)
        {
            ID = row.GetItemValue("PKDATA");
            Description = row.GetItemValue("DESCRIPTION");
        }

        public string ID { get; private set; }

        public string Description { get; private set; }
    }
}
