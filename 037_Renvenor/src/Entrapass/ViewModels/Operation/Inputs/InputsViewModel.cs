using Renvenor.Entrapass.Business.Enums;

namespace Renvenor.Entrapass.ViewModels.Operation.Inputs
{
    /// <summary>
    /// The inputs page of the operation menu: the inputs with their states and supervision; the
    /// temporary command takes the selected inputs out of supervision for a while.
    /// </summary>
    public class InputsViewModel : OperationComponentsViewModel
    {
        public InputsViewModel()
            : base(ComponentType.INPUT)
        {
        }
    }
}
