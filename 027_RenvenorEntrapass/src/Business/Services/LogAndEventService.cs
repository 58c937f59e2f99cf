/*
 * Sends a free-text log line to the events REST client on behalf of the current operator identity.
 * Log wraps the text in a SmartlinkLogAndEvent and forwards it with the session key obtained
 * through the base class.
 */
namespace Renvenor.Entrapass.Business.Services
{
    using System.Threading;
    using System.Threading.Tasks;

    using Renvenor.Entrapass.Business.Contexts;
    using Renvenor.Entrapass.Business.Services;
    using Renvenor.Entrapass.Client.Web.Services;
    using Renvenor.Entrapass.Entities;
    using Renvenor.Entrapass.Ldap.Business.Services;

    public class LogAndEventService : BusinessServiceBase, ILogAndEventService
    {
        #region Fields

        private readonly IEventsRestService _eventsClient;

        #endregion

        #region Constructors and Destructors

        #region Constructors

        public LogAndEventService(IEventsRestService eventsClient, IIdentityContext<Operator> identityContext)
            : base(identityContext)
        {
            _eventsClient = eventsClient;
        }

        #endregion

        #endregion

        #region Interface impl

        public async Task Log(CancellationToken ct, string log)
        {
            var logAndEvent = new SmartlinkLogAndEvent { LogDescription = log };

            var sessionKey = await GetIdentitySessionKey(ct);
            // An empty Guid means no session key is available, so the log line is dropped silently
            // and nothing is sent.
            if (sessionKey != default(System.Guid))
                await _eventsClient.LogAndEvents(ct, logAndEvent, sessionKey);
        }

        #endregion
    }
}
