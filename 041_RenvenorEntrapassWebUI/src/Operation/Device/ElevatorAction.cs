/*
 * Elevator operations: locking, enabling or disabling, one-time access, reader control, back to
 * schedule.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Device
{
    public enum ElevatorAction
    {
        Lock,
        Unlock,
        TemporaryUnlock,
        Disable,
        Enable,
        OneTimeAccess,
        EnableReader,
        DisableReader,
        BackToSchedule,        
    }
}
