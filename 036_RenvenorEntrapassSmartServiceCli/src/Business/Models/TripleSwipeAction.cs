/*
 * Lists the actions a triple swipe can select, numbered 0 to 16 without gaps. The default value is
 * Alarm, and any cast from 0 to 16 names a member.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum TripleSwipeAction
    {
        Alarm = 0,
        BypassAntipassback = 1,
        BypassAntipassbackTBD = 2,
        DisableDelayedOpening = 3,
        Disabled = 4,
        Door = 5,
        DoorTimeSchedule = 6,
        Double = 7,
        EnablePinEntry = 8,
        LockoutPin = 9,
        Passage = 10,
        PostponeAccessDenial = 11,
        Relay = 12,
        RelayTimeSchedule = 13,
        RelayTimeScheduleAlarm = 14,
        ShuntUnlock = 15,
        TriggerRelay = 16
    }
}
