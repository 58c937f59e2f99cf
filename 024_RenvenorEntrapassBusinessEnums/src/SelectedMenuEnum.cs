namespace Renvenor.Entrapass.Business.Enums
{
    /// <summary>
    /// The main menu the current screen belongs to; None for pages under no menu.
    /// </summary>
    public enum SelectedMenuEnum
    {
        None,
        DockedViews,
        Minimized,
        Operation,
        Configuration,
        HardwareSetup,
        Tool
    }
}
