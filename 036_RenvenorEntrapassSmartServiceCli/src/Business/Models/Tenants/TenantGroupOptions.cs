/*
 * Declares an options type whose only member is an empty parameterless constructor.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants
{
    public class TenantGroupOptions
    {
        public TenantGroupOptions()
        {
        }
    }
}
