namespace Renvenor.Entrapass.Ldap.Interop
{
    /// <summary>
    /// Tells the tray clients that the service has started or is stopping.
    /// </summary>
    public interface IServiceStateNotifier
    {
        void RaiseServiceStarted();

        void RaiseServiceStopped();
    }
}
