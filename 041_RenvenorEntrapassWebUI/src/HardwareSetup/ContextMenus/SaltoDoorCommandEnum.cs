/*
 * Door commands covering locking, unlocking, readers, arming, door contact, last access and unlock
 * schedules. Values are implicit from 0 in declaration order.
 */
namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public enum SaltoDoorCommandEnum
    {
        LockDoor,
        UnlockDoor,
        TemporarilyUnlockDoor,
        OneTimeAccessDoor,
        BackToSchedule,
        ReaderOn,
        ReaderOff,
        ArmDoor,
        DisarmDoor,
        DoorContactOff,
        DoorContactReturnToSchedule,
        ViewLastAccessDoor,
        SetClearUnlockSchedule,
    }
}
