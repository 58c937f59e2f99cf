namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Connections
{
    /// <summary>
    /// A connection (site) component.
    /// </summary>
    public interface IConnectionModel : IComponent
    {
    }
}
