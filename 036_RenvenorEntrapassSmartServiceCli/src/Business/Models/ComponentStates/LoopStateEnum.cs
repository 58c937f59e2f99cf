/*
 * Enumerates loop states, numbered implicitly from Ok at 0 to Warning at 4.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    public enum LoopStateEnum
    {
        Ok,
        Trouble,
        Failure,
        AlarmTriggered,
        Warning
    }
}
