/*
 * Server-side contract that combines the service and callback interfaces and adds an event raised
 * for sync requests.
 */
namespace Renvenor.Entrapass.Ldap.Communication.Server
{
    using System;
    using Renvenor.Entrapass.Ldap.Interop;

    public interface IHostController : ILdapService, ILdapCallbackService, ICallback
    {
        event EventHandler SyncRequested;
    }
}
