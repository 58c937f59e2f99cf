namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A door a card is granted directly: the site, the door and the schedule of the grant.
    /// </summary>
    public class CardDoorAccessInfo
    {
        public string SiteId { get; set; }

        public string DoorId { get; set; }

        public string ScheduleId { get; set; }
    }
}
