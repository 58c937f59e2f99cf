/*
 * Input commands: three supervision modes, a temporary one, full status, and editing in a new tab.
 */
namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public enum InputCommandType
    {
        NormalSupervision,
        ContinuousSupervision,
        NoSupervision,
        TemporaryNoSupervision,
        FullStatus,
        EditInNewTab
    }
}
