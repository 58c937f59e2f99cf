namespace Renvenor.Entrapass.Web.UI.Main.Options
{
    /// <summary>
    /// The packages the Options screen downloads; the name is the type asked of the server.
    /// </summary>
    public enum InstallationType
    {
        VideoEdge,
        Exacq,
        VirtualKeyboard
    }
}
