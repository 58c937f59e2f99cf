namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A saved dock view layout, sent to the server as is.
    /// </summary>
    public class DockViewInfo
    {
        public string DockViewId { get; set; }
    }
}
