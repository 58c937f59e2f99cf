/*
 * Lists four recurrence periods with implicit values 0 to 3, Daily first.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum RecurringType
    {
        Daily,
        Weekly,
        Monthly,
        Yearly
    }
}
