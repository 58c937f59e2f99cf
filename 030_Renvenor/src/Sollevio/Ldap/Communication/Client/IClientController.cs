/*
 * Client side of the duplex LDAP channel: it can call the service, receive callbacks, report
 * connection state through events, and be disposed.
 */
namespace Renvenor.Entrapass.Ldap.Communication.Client
{
    using System;
    using Renvenor.Entrapass.Ldap.Interop;

    public interface IClientController : ILdapCallbackService, ICallback, ILdapService, IDisposable
    {
        event EventHandler<Notification> NotificationReceived;

        event EventHandler ConnectionOpened;

        event EventHandler ConnectionFaulted;

        bool IsConnected { get; }
    }
}
