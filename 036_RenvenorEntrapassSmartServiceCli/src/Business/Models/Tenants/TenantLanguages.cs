/*
 * Enumerates tenant languages, Default 0, English 1, Spanish 2, French 4, declared out of value
 * order.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants
{
    public enum TenantLanguages
    {
        Default,
        Spanish = 2,
        English = 1,
        French = 4
    }
}
