/*
 * Partition commands: four arming variants, disarming with a code, full status, and editing in a
 * new tab.
 */
namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public enum IntrusionPartitionCommandType
    {
        PartitionArmedAway,
        PartitionArmedStay,
        PartitionArmedNoEntryDelay,
        PartitionArmedWithCode,
        DisarmPartitionWithCode,
        FullStatus,
        EditInNewTab
    }
}
