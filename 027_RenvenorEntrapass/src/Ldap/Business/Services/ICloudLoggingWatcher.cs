using System;
using ApplicationFramework;

namespace Renvenor.Entrapass.Ldap.Business.Services
{
    /// <summary>
    /// Sends log entries to the server while its subscription lives.
    /// </summary>
    public interface ICloudLoggingWatcher : IInitializable, IDisposable
    {
    }
}
