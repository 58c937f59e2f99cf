/*
 * Lists the door commands a context menu can offer. They run from lock and unlock through reader
 * and door-contact control to video, status, floor and last-access actions. Values are implicit
 * from 0, so inserting a member renumbers every later one.
 */
namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public enum DoorCommandType
    {
        Lock,
        Unlock,
        OneTimeAccess,
        TemporaryUnlock,
        BackToSchedule,
        SetUnlockSchedule,
        ClearUnlockSchedule,
        ArmEntryReader,
        ArmExitReader,
        DisarmEntryReader,
        DisarmExitReader,
        EnableEntryReader,
        EnableExitReader,
        DisableEntryReader,
        DisableExitReader,
        DisableDoorContact,
        DoorContactBackToSchedule,
        DisplayVideo,
        FullStatus,
        EnableAllFloors,
        DisableFloorGroup,
        EditInNewTab,
        LastAccessEntryDoor,
        LastAccessExitDoor,

    }
}
