using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.ViewModels.Operation
{
    /// <summary>
    /// A row of the relays' or the inputs' page: the component (a row of the server's generic list)
    /// and its last read state.
    /// </summary>
    public class ComponentRowViewModel : ViewModelBase
    {
        public ComponentRowViewModel(GenericInfo info)
        {
            Info = info;
        }

        public GenericInfo Info { get; private set; }

        public ComponentStateInfo State
        {
            get { return GetValue(() => State); }
            set { SetValue(() => State, value); }
        }
    }
}
