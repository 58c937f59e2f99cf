using System;
using ApplicationFramework;

namespace Renvenor.Entrapass.Ldap.Business.Interfaces
{
    /// <summary>
    /// Logs the synchronisation notifications while its subscription lives.
    /// </summary>
    public interface INotificationWatcher : IInitializable, IDisposable
    {
    }
}
