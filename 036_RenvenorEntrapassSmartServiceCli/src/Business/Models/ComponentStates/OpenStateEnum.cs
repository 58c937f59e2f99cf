/*
 * Enumerates open states by position from Close at 0 to Undefined at 14, so default(OpenStateEnum)
 * is Close, not Undefined.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    public enum OpenStateEnum
    {
        Close,
        Forced,
        OpenTooLong,
        PreAlarmOpenTooLong,
        StillOpen,
        Open,
        DoorOpenTooLongAlarm,
        DoorOpenTooLongPreAlarm,
        ForcedOpen,
        HardwareError,
        PostAlarm,
        PreAlarm,
        Propped,
        RelockFailure,
        Undefined
    }
}
