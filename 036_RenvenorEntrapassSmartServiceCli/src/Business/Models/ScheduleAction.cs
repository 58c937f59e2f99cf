/*
 * Lists the actions a schedule can trigger, each with a fixed number.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum ScheduleAction
    {
        /// <summary>
        /// Numbering starts at 1 and skips 4, 11 and 24. So default(ScheduleAction) is 0, which has
        /// no name, and None is 13 rather than 0. Casting 0, 4, 11 or 24 gives a value that
        /// Enum.IsDefined rejects.
        /// </summary>
        ActivateRelay = 1,
        ActivateThenDeactivateRelay = 2,
        ActivateThenDeactivateRelayAfter = 3,
        DeactivateRelay = 5,
        Disable = 6,
        ExecuteTask = 7,
        ExecuteTaskMacro = 8,
        ExecuteTaskSequence = 9,
        GrantAccess = 10,
        LockDoor = 12,
        None = 13,
        Pulse = 14,
        PulseContinue = 15,
        PulseRelay = 16,
        PulseReverse = 17,
        RequestToArmGranted = 18,
        StartAlarmRBLog = 19,
        StartTask = 20,
        StopAlarmRBLog = 21,
        ToggleDoorLock = 22,
        ToggleRelay = 23,
        UnlockDoor = 25,
        UnlockThenLockDoor = 26,
        UnlockThenLockDoorAfter = 27
    }
}
