namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// One entry of the gateways and clusters list: a gateway (with its details) or a cluster.
    /// </summary>
    public class GatewayOrClusterIdentifier
    {
        public string ID { get; set; }

        public string Description { get; set; }

        public GatewayInfo GatewayInfo { get; set; }

        public bool IsCluster { get; set; }
    }
}
