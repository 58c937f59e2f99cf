using Renvenor.Entrapass.Business.Enums;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A component an event names (one of its parameters P1 to P4): its type (POBJ) and id (PID).
    /// </summary>
    public class EventComponentInfo
    {
        public ComponentType Type { get; set; }

        public string Id { get; set; }
    }
}
