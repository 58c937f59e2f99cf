/*
 * Declares asynchronous access level operations: listing, templates by data root, listing by
 * owner, a legacy controller check, and get, add, update and delete. Every method returns a Task
 * and takes an optional CancellationToken whose default value never cancels.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public interface IAccessLevelService
    {
        /// <summary>
        /// Omitting both filters requests the Standard extra fields with null options.
        /// </summary>
        Task<IEnumerable<AccessLevelFieldModel>> GetListAsync(AccessLevelExtraFieldType extraFields = AccessLevelExtraFieldType.Standard, AccessLevelOptions
            options = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<IEnumerable<AccessLevelTemplateModel>> GetTemplateListAsync(int dataRootId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes one required access level id and up to three optional ones, which default to null.
        /// </summary>
        Task<ContainsLegacyControllersFieldModel> ContainsLegacyControllersAsync(int accessLevelId1, int? accessLevelId2 = null, int? accessLevelId3 = null, int? accessLevelId4 = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<AccessLevelFieldModel>> GetListByOwnerAsync(int ownerId, CancellationToken cancellationToken = default(CancellationToken));
        Task<AccessLevelModel> GetAsync(int accessLevelId, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// parentId defaults to null, and add, delete and update each report only a bool.
        /// </summary>
        Task<bool> AddAsync(AccessLevelModel accessLevelModel, int? parentId = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<bool> DeleteAsync(int accessLevelId, CancellationToken cancellationToken = default(CancellationToken));
        Task<bool> UpdateAsync(AccessLevelModel scheduleModel, CancellationToken cancellationToken = default(CancellationToken));
    }
}
