namespace Renvenor.Sollevio.Ldap.Communication.Server
{
    using System;

    public interface IHostController : ILdapService, ILdapCallbackService, ICallback
    {
        /// <summary>
        /// Raised when a client calls RequestSync.
        /// </summary>
        event EventHandler SyncRequested;
    }
}
