using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// One door a card opens (a row of CardDoorAccess): its site, the door and the schedule.
    /// </summary>
    public class CardDoorAccessRowInfo
    {
        public CardDoorAccessRowInfo(SmartLinkDataRow row)
        {
            SiteDescription = row.GetItemValue("DataDescription");
            DoorDescription = row.GetItemValue("DoorDescription");
            ScheduleDescription = row.GetItemValue("ScheduleDescription");
        }

        public string SiteDescription { get; private set; }

        public string DoorDescription { get; private set; }

        public string ScheduleDescription { get; private set; }
    }
}
