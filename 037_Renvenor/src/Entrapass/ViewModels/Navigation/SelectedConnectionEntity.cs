namespace Renvenor.Entrapass.ViewModels.Navigation
{
    /// <summary>
    /// The gateway and connection the connections page opens on; null ids select none.
    /// </summary>
    public class SelectedConnectionEntity
    {
        public int? GatewayId { get; set; }
        public int? ConnectionId { get; set; }
    }
}
