/*
 * Plain data holder pairing an event type's ID and description with its ReportEventType value.
 */
using Renvenor.Entrapass.Business.Enums;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
    public class EventType
    {
        public string ID { get; set; }
        public string Description { get; set; }
        public ReportEventType Type { get; set; }
    }
}
