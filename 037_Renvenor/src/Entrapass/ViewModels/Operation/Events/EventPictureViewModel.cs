namespace Renvenor.Entrapass.ViewModels.Operation.Events
{
    /// <summary>
    /// The window showing an event's picture.
    /// </summary>
    public class EventPictureViewModel : ChildWindowViewModelBase
    {
    }
}
