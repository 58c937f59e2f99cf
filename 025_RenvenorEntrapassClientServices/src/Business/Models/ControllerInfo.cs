namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A controller as the client works with it.
    /// </summary>
    public class ControllerInfo
    {
        public string Id { get; set; }
    }
}
