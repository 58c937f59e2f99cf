namespace Renvenor.Entrapass.Web.UI.PlatformDependent
{
    /// <summary>
    /// The platform's live and recorded video service, registered by the host.
    /// </summary>
    public interface ICameraManager
    {
    }
}
