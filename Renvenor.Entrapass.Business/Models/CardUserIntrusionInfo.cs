namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A card holder's link to an intrusion component (a tenant, by its id) and the panel it is on.
    /// </summary>
    public class CardUserIntrusionInfo
    {
        public string ComponentId { get; set; }

        public string PanelId { get; set; }
    }
}
