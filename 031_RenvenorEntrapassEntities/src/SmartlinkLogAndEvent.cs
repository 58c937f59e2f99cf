/*
 * Carries only a log description string for a log-and-event item.
 */
namespace Renvenor.Entrapass.Entities
{
	public class SmartlinkLogAndEvent
    {
        public string LogDescription { get; set; }

    }
}
