using Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants;

namespace Renvenor.Entrapass.Web.UI.Configuration.Tenant
{
    /// <summary>
    /// One tenant group of the tenant list, shown while its description holds the list's filter text.
    /// </summary>
    public class TenantGroupListItemViewModel : ViewModelBase
    {
        public TenantGroupListItemViewModel(TenantGroupFieldModel tenantGroup, TenantListControlViewModel parent)
        {
            TenantGroup = tenantGroup;
            Parent = parent;
        }

        public TenantGroupFieldModel TenantGroup { get; }

        public TenantListControlViewModel Parent { get; }

        public bool IsVisible
        {
            get => GetProperty(true);
            private set => SetProperty(value);
        }

        public void Filter(string text)
        {
            IsVisible = string.IsNullOrEmpty(text) || (TenantGroup.Description ?? string.Empty).ContainsIgnore(text);
        }
    }
}
