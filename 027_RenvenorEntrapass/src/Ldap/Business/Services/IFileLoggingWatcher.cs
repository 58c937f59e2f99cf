using System;
using ApplicationFramework;

namespace Renvenor.Entrapass.Ldap.Business.Services
{
    /// <summary>
    /// Writes log entries to the log file while its subscription lives.
    /// </summary>
    public interface IFileLoggingWatcher : IInitializable, IDisposable
    {
    }
}
