using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.ViewModels.Operation.Events
{
    /// <summary>
    /// An event as the events view shows it; the event commands (open the input, door or relay it
    /// names, show its picture) act from it.
    /// </summary>
    public class EventViewModel : ViewModelBase
    {
        public EventViewModel(EventInfo eventInfo)
        {
            Event = eventInfo;
        }

        public EventInfo Event { get; private set; }
    }
}
