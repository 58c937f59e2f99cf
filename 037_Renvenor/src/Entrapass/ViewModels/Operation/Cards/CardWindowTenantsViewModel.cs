namespace Renvenor.Entrapass.ViewModels.Operation.Cards
{
    /// <summary>
    /// The card window's tenants: the link window and the unlink warning open over its owner.
    /// </summary>
    public class CardWindowTenantsViewModel : ViewModelBase
    {
    }
}
