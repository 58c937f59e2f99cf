/*
 * Enumerates relay states as 32 members numbered by position from Deactivate at 0 to With_schedule
 * at 31. No member has an explicit value, so inserting one in the middle renumbers every member
 * after it.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    public enum RelayStateEnum
    {
        Deactivate,
        ActivateOperator,
        ActivateSchedule,
        ActivateInput,
        ActivateArea,
        ActivateEvent,
        ActivateAlarmSystem,
        ActivateAlarmSystemStatus,
        ActivateAlarmSystemPostpone,
        ActivateAlarmSystemEntryDelay,
        ActivateAlarmSystemExitDelay,
        ActivateAlarmSystemArmingDelay,
        ActivateAlarmSystemPreventArming,
        ActivateAlarmSystemAlarm1,
        ActivateAlarmSystemAlarm2,
        ActivateAlarmSystemBell,
        /// <summary>
        /// The lowercase, underscored block starts here at 16, right after ActivateAlarmSystemBell
        /// at 15.
        /// </summary>
        Comm_failure,
        Force_close,
        Force_open,
        Force_secure,
        Intrusion,
        Locked,
        Normal,
        Penalty,
        Perm_unlocked,
        Secured,
        Unlocked,
        With_area,
        With_event,
        With_input,
        With_operator,
        With_schedule
    }
}
