namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways
{
    public interface IGatewayModel
    {
    }
}
