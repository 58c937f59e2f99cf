/*
 * Carries out site operations by wrapping each service call in a command from a CommandHandler
 * built on the smart service. Get, add, update and delete go to the site service, and the
 * hierarchy query goes to the object-link service. The list query goes to the generic service with
 * site list options, and its rows are then mapped into SiteFieldModel objects. Every service call
 * receives the same smart service instance. Each operation is wrapped in the handler's default
 * command for its kind, then ExecuteAsync is called with the caller's token.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    #region SiteManager

    public class SiteManager : ISiteManager
    {
        #region Fields

        /// <summary>
        /// Shared by the command handler and every service call, so all requests go through one
        /// smart service instance.
        /// </summary>
        private readonly ISmartService smartService;
        private readonly ISiteService siteService;
        private readonly IObjectLinkService objectLinkService;
        private readonly IGenericService genericService;

        private readonly CommandHandler commandHandler;

        #endregion

        #region Constructors

        public SiteManager(ISmartService smartService)
            : this(smartService, SiteService.Current, ObjectLinkService.Current, GenericService.Current)
        { }

        public SiteManager(ISmartService smartService, ISiteService siteService, IObjectLinkService objectLinkService, IGenericService genericService)
        {
            this.smartService = smartService;
            this.siteService = siteService;
            this.objectLinkService = objectLinkService;
            this.genericService = genericService;

            // Built after the fields are set, from the stored smart service; this one handler
            // serves every method of the manager.
            commandHandler = new CommandHandler(this.smartService);
        }

        #endregion

        #region ISiteManager

        public Task<SiteModel> GetAsync(int siteId, CancellationToken cancellationToken)
        {
            // The lambda takes its token ct from the handler instead of capturing
            // cancellationToken, so the handler decides which token the service call sees.
            return commandHandler
                .GetDefaultGetCommandHandler(ct => siteService.GetAsync(smartService, siteId, ct))
                .ExecuteAsync(cancellationToken);
        }

        public Task<bool> AddAsync(SiteModel model, CancellationToken cancellationToken)
        {
            return commandHandler
                .GetDefaultAddCommandHandler(ct => siteService.AddAsync(smartService, model, ct))
                .ExecuteAsync(cancellationToken);
        }

        public Task<bool> UpdateAsync(SiteModel model, CancellationToken cancellationToken)
        {
            return commandHandler
                .GetDefaultUpdateCommandHandler(ct => siteService.UpdateAsync(smartService, model, ct))
                .ExecuteAsync(cancellationToken);
        }

        public Task<bool> DeleteAsync(int siteId, CancellationToken cancellationToken)
        {
            return commandHandler
                .GetDefaultDeleteCommandHandler(ct => siteService.DeleteAsync(smartService, siteId, ct))
                .ExecuteAsync(cancellationToken);
        }

        public Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(int siteId, CancellationToken cancellationToken)
        {
            // The hierarchy comes from the object-link service, not the site service, using the
            // site id.
            return commandHandler
                .GetDefaultGetCommandHandler(ct => objectLinkService.GetHierarchyAsync(smartService, siteId, ct))
                .ExecuteAsync(cancellationToken);
        }

        public async Task<IEnumerable<SiteFieldModel>> GetListAsync(SiteExtraFieldType extraFields, CancellationToken cancellationToken)
        {
            // Scopes the list request to ComponentType.Site and turns the flag value into the
            // string array the options expect.
            var listOptions = new ListOptions(ComponentType.Site) { ExtraFields = extraFields.ToStringArray() };

            // ConfigureAwait(false) lets the mapping below continue without returning to the
            // caller's synchronization context.
            var sites = await commandHandler
                .GetDefaultGetCommandHandler(ct => genericService.GetListAsync(smartService, listOptions, ct))
                .ExecuteAsync(cancellationToken)
                .ConfigureAwait(false);

            // ToArray maps every row once, now, so a caller that enumerates the result more than
            // once does not repeat the mapping.
            return sites.Select(SiteModelsMap.ToModel).ToArray();
        }

        #endregion
    }

    #endregion
}
