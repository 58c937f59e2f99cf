namespace Renvenor.Entrapass.Web.UI.PlatformDependent
{
    /// <summary>
    /// The platform's printing service, registered by the host.
    /// </summary>
    public interface IPrintManager
    {
    }
}
