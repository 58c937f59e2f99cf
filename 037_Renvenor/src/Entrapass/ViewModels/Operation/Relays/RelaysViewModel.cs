using Renvenor.Entrapass.Business.Enums;

namespace Renvenor.Entrapass.ViewModels.Operation.Relays
{
    /// <summary>
    /// The relays page of the operation menu: the relays with their states; the temporary command
    /// activates the selected relays for a while.
    /// </summary>
    public class RelaysViewModel : OperationComponentsViewModel
    {
        public RelaysViewModel()
            : base(ComponentType.RELAY)
        {
        }
    }
}
