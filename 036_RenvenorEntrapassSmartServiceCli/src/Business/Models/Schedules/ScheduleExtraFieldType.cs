/*
 * Enumerates schedule extra-field values as powers of two, which All combines with bitwise or,
 * though the enum has no Flags attribute.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules
{
    public enum ScheduleExtraFieldType
    {
        Standard = 0,
        Description = 1,
        ParentId = 2,
        SiteId = 4,
        ConnectionId = 8,
        AllValid = 16,
        /// <summary>
        /// All is 0|1|2|4|8|16 = 31. SCHEDULE (32) lies outside it, and Standard, being 0, adds
        /// nothing to any combination.
        /// </summary>
        All = Standard | Description | ParentId | SiteId | ConnectionId | AllValid,
        SCHEDULE = 32
    }
}
