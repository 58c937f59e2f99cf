/*
 * Wraps the SmartService client's access level calls one to one. Each method passes the caller's
 * cancellation token through and returns the client's result unchanged.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Service to access access levels
    /// </summary>
    public class AccessLevelService
    {
        /// <summary>
        /// The shared client context; every method here uses only its AccessLevel section.
        /// </summary>
        private readonly ISmartServiceContext context;

        public AccessLevelService(ISmartServiceContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Lists the access levels that belong to the given owner id.
        /// </summary>
        public async Task<IEnumerable<AccessLevelFieldModel>> GetListByOwnerAsync(int ownerId, CancellationToken cancellationToken)
        {
            return await context.AccessLevel.GetListByOwnerAsync(ownerId, cancellationToken);
        }

        /// <summary>
        /// Templates come from the given data root instead of from an owner.
        /// </summary>
        public async Task<IEnumerable<AccessLevelTemplateModel>> GetTemplateListAsync(int dataRootId, CancellationToken cancellationToken)
        {
            return await context.AccessLevel.GetTemplateListAsync(dataRootId, cancellationToken);
        }

        /// <summary>
        /// Fetches one full access level model by id, unlike the field lists above.
        /// </summary>
        public async Task<AccessLevelModel> GetAsync(int accessLevelId, CancellationToken cancellationToken)
        {
            return await context.AccessLevel.GetAsync(accessLevelId, cancellationToken);
        }

        /// <summary>
        /// The token is passed by name, so any optional client parameters in between keep their
        /// defaults; the client's boolean is returned as it is.
        /// </summary>
        public async Task<bool> AddAsync(AccessLevelModel accessLevel, CancellationToken cancellationToken)
        {
            return await context.AccessLevel.AddAsync(accessLevel, cancellationToken: cancellationToken);
        }

        public async Task<bool> UpdateAsync(AccessLevelModel accessLevel, CancellationToken cancellationToken)
        {
            return await context.AccessLevel.UpdateAsync(accessLevel, cancellationToken);
        }

        public async Task<bool> DeleteAsync(int accessLevelId, CancellationToken cancellationToken)
        {
            return await context.AccessLevel.DeleteAsync(accessLevelId, cancellationToken);
        }
    }
}
