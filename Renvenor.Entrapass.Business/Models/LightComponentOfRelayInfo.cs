namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A relay as the lists and the operation screens show it (the relay page opens on it): its id and
    /// the gateway, site or cluster it is shown under.
    /// </summary>
    public class LightComponentOfRelayInfo
    {
        public string ID { get; set; }

        public string GetawySiteId { get; set; }
    }
}
