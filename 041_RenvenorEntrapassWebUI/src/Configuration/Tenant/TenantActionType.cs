/*
 * Lists the four actions that can be taken on a tenant.
 */
namespace Renvenor.Entrapass.Web.UI.Configuration.Tenant
{
    public enum TenantActionType
    {
        Add,
        Edit,
        Delete,
        Duplicate,
    }
}
