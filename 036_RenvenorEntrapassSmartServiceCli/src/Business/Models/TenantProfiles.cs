/*
 * Lists tenant profile levels numbered 0 to 3, with Disabled as the default value and None as 1.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum TenantProfiles
    {
        Disabled = 0,
        None = 1,
        Standard = 2,
        FieldTechnician = 3
    }
}
