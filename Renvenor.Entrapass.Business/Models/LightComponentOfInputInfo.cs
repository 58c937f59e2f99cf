namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// An input as the lists and the operation screens show it (the input page opens on it): its id and
    /// the gateway, site or cluster it is shown under.
    /// </summary>
    public class LightComponentOfInputInfo
    {
        public string ID { get; set; }

        public string GetawySiteId { get; set; }
    }
}
