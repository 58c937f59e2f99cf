namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants
{
    /// <summary>
    /// One tenant entry inside a tenant group; values are stored under the names given explicitly
    /// to GetProperty and SetProperty, so renaming a property does not change its stored key.
    /// </summary>
    public class TenantItemModel : DataComponentModel
    {
        /// <summary>
        /// Get or set Tenant's Position
        /// </summary>
        public int TenantPosition { get { return GetProperty<int>("TenantPosition"); } set { SetProperty<int>(value, "TenantPosition"); } }

        /// <summary>
        /// Get or set Tenant's Name
        /// </summary>
        public string TenantName { get { return GetProperty<string>("TenantName"); } set { SetProperty<string>(value, "TenantName"); } }

    }
}
