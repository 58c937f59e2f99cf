/*
 * Event severity levels in rising order, so comparing numeric values ranks them.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Events
{
    public enum EventSeverityType
    {
        Normal = 0,
        Low = 1,
        Medium = 2,
        High = 3,
    }
}
