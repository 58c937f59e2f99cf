/*
 * Contracts for the session-based REST calls. Login returns an operator, while logout and the
 * account switch act on a session key. The directory calls read configurations and asynchronous
 * commands or send information back. System info needs no session, and the events service both
 * polls for events and posts log entries.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Client.Web.Services
{
    public interface ILoginRestService
    {
        /// <summary>
        /// useEncryption defaults to true, so a caller must pass false to turn it off.
        /// </summary>
        Task<Operator> Login(CancellationToken ct, string login, string password, bool useEncryption = true);

        Task Logout(CancellationToken ct, Guid sessionKey);

        Task<AccountSettings> SwitchAccount(CancellationToken ct, int accountId, Guid sessionKey);
    }

    public interface ILdapRestService
    {
        Task<LdapConfiguration[]> GetLdapConfigurations(CancellationToken ct, Guid sessionKey);

        Task<LdapAsyncCommandInfo[]> GetLdapAsynchronousCommands(CancellationToken ct, Guid sessionKey);

        Task SetLdapInformations(CancellationToken ct, LdapInformation[] informations, Guid sessionKey);
    }

    public interface ISystemInfoRestService
    {
        Task<EntrapassSystemInfo> GetIsManagedAccess(CancellationToken ct);
    }

    public interface IEventsRestService
    {
        Task<SmartlinkEvent[]> GetEventsAndStayAlive(CancellationToken ct, Guid sessionKey);

        Task LogAndEvents(CancellationToken ct, SmartlinkLogAndEvent log, Guid sessionKey);
    }
}
