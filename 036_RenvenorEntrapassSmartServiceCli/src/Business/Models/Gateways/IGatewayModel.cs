namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways
{
    /// <summary>
    /// A gateway component.
    /// </summary>
    public interface IGatewayModel : IComponent
    {
    }
}
