namespace Renvenor.Entrapass.ViewModels
{
    /// <summary>
    /// A view model that takes the shared context from outside (IRenvenorContextViewModel) and the
    /// window owning its dialogs from its view.
    /// </summary>
    public class InjectableViewModel : ViewModelBase, IRenvenorContextViewModel
    {
    }
}
