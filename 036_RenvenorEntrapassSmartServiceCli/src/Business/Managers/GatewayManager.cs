using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    /// <summary>
    /// Implements the <see cref="IGatewayManager" /> interface using the Entrapass SDK.
    /// </summary>
    /// <seealso cref="IGatewayManager" />
    public class GatewayManager : IGatewayManager
    {
        /// <summary>
        /// The smart service
        /// </summary>
        private readonly ISmartService smartService;

        /// <summary>
        /// The generic service
        /// </summary>
        private readonly IGenericService genericService;

        /// <summary>
        /// The command handler
        /// </summary>
        private readonly CommandHandler commandHandler;

        /// <summary>
        /// Initializes a new instance of the <see cref="GatewayManager"/> class.
        /// </summary>
        /// <param name="smartService">The smart service.</param>
        public GatewayManager(ISmartService smartService) : this(smartService, GenericService.Current)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GatewayManager"/> class.
        /// </summary>
        /// <param name="smartService">The smart service.</param>
        /// <param name="genericService">The generic service.</param>
        public GatewayManager(ISmartService smartService, IGenericService genericService)
        {
            // The session is passed to every generic service call, so one service instance can
            // serve many sessions.
            this.smartService = smartService;
            // The generic service lists any component type; this manager always asks only for
            // gateways.
            this.genericService = genericService;
            this.commandHandler = new CommandHandler(this.smartService);
        }

        /// <summary>
        /// Gets the list asynchronous.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The list</returns>
        public async Task<IEnumerable<GatewayModel>> GetListAsync(CancellationToken cancellationToken)
        {
            // Same options as the site listing except that the site flag is left at its default.
            var options = new ListOptions(ComponentType.Gsi);
            // ConfigureAwait(false) keeps the blocking wrappers in the extension class from
            // waiting on a context this continuation needs.
            var list = await  this.commandHandler.GetDefaultGetCommandHandler(ct => this.genericService.GetListAsync(this.smartService, options, ct)).ExecuteAsync(cancellationToken).ConfigureAwait(false);

            // ToArray runs the mapping once here, so callers get a finished list rather than a
            // lazy query over the raw results.
            return list.Select(GatewayModelMap.ToModel).ToArray();
        }

        /// <summary>
        /// Gets the list for site asynchronous.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The list</returns>
        public async Task<IEnumerable<GatewayModel>> GetListForSiteAsync(CancellationToken cancellationToken)
        {
            // The site flag is the only difference from the plain list; the service shapes the
            // request from it.
            var options = new ListOptions(ComponentType.Gsi)
            {
                SiteSupported = true
            };

            // Built the same way as the plain list, so changes to one call should be mirrored in
            // the other.
            var list = await  this.commandHandler.GetDefaultGetCommandHandler(ct => this.genericService.GetListAsync(this.smartService, options, ct)).ExecuteAsync(cancellationToken).ConfigureAwait(false);

            // Raw entries are mapped the same way as the plain list, so both calls return the same
            // model shape.
            return list.Select(GatewayModelMap.ToModel).ToArray();
        }
    }
}
