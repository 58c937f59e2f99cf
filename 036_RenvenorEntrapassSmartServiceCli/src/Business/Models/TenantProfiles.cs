namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum TenantProfiles
    {
        Disabled = 0,
        None = 1
    }
}
