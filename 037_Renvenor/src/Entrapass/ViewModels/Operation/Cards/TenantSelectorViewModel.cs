namespace Renvenor.Entrapass.ViewModels.Operation.Cards
{
    /// <summary>
    /// The tenant selector window (WindowType.TenantSelector) that the card's intrusion tenants
    /// open; a tenant it closes with (Yes) is linked to the card. Only its opening is known.
    /// </summary>
    public class TenantSelectorViewModel : ChildWindowViewModelBase
    {
        public TenantSelectorViewModel()
        {
        }
    }
}
