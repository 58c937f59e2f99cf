/*
 * Reads and writes access levels through the CommandHandler member. Each method builds one command
 * query, awaits it with ConfigureAwait(false) and maps the answer into models, with Map for DTOs
 * or RowMap for row data. Ids mostly go into queries as strings through ToStringInvariant. Add and
 * update send the model mapped to an AccessLevelDto, and delete hands back the handler's result
 * unchanged.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Mapping;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public class AccessLevelService : ServiceBase, IAccessLevelService
    {
        public AccessLevelService(ISmartService smartService) : base(smartService)
        {
        }

        /// <summary>
        /// Without options every access level is listed; with options those of its owner.
        /// </summary>
        public async Task<IEnumerable<AccessLevelFieldModel>> GetListAsync(AccessLevelExtraFieldType extraFields = AccessLevelExtraFieldType.Standard, AccessLevelOptions options = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The cast gives both branches of the conditional the common type ICommandQuery. With
            // null options every level is queried with the extra fields. With options for owner 7,
            // the owner query carries 7 and options.IncludeUndefined.
            ICommandQuery<ArrayOfSmartLinkDataRowDto> query = options == null
                ? (ICommandQuery<ArrayOfSmartLinkDataRowDto>)new GetListCommandQuery(new ListOptions(ComponentType.AccessLevelModel) { ExtraFields = extraFields.ToStringArray() })
                : new GetListOwnerCommandQuery(new ListOwnerOptions(ComponentType.AccessLevelModel, options.OwnerId) { IncludeUndefined = options.IncludeUndefined, ExtraFields = extraFields.ToStringArray() });
            // Both queries answer with the same row array type, so one Map call turns either
            // answer into field models.
            return Map<IEnumerable<AccessLevelFieldModel>>(await CommandHandler.ExecuteGetAsync(query, cancellationToken).ConfigureAwait(false));
        }

        public async Task<IEnumerable<AccessLevelTemplateModel>> GetTemplateListAsync(int dataRootId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<AccessLevelTemplateModel>>(await CommandHandler.ExecuteGetAsync(new GetAccessLevelsTemplateCommandQuery(dataRootId.ToStringInvariant()), cancellationToken).ConfigureAwait(false));

        public async Task<ContainsLegacyControllersFieldModel> ContainsLegacyControllersAsync(int accessLevelId1, int? accessLevelId2 = null, int? accessLevelId3 = null, int? accessLevelId4 = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Up to four ids go into one query, and each absent id stays null instead of becoming
            // text. For ids 3 and 9 only, the query gets "3", "9", null and null.
            var query = new ContainsLegacyControllersCommandQuery(accessLevelId1.ToStringInvariant(), accessLevelId2?.ToStringInvariant(), accessLevelId3?.ToStringInvariant(), accessLevelId4?.ToStringInvariant());
            // The answer is turned into a dictionary, from which RowMap fills a single
            // ContainsLegacyControllersFieldModel.
            return RowMap.ToModel<ContainsLegacyControllersFieldModel>((await CommandHandler.ExecuteGetAsync(query, cancellationToken).ConfigureAwait(false)).ToDictionary());
        }

        /// <summary>
        /// Uses a dedicated by-owner query with the id as an int, not the generic owner list that
        /// GetListAsync builds.
        /// </summary>
        public async Task<IEnumerable<AccessLevelFieldModel>> GetListByOwnerAsync(int ownerId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<AccessLevelFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetAccessLevelsByOwnerCommandQuery(ownerId), cancellationToken).ConfigureAwait(false));

        public async Task<AccessLevelModel> GetAsync(int accessLevelId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<AccessLevelModel>(await CommandHandler.ExecuteGetAsync(new GetAccessLevelByIdCommandQuery(accessLevelId), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The new access level goes under the given parent (0 when none); its id is set on the
        /// model.
        /// </summary>
        public async Task<bool> AddAsync(AccessLevelModel accessLevelModel, int? parentId = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A missing parent becomes "0" and parent 12 becomes "12". The id returned by the add
            // replaces the model's Id, so the caller's model is changed. True is returned whenever
            // the call completes.
            accessLevelModel.Id = await CommandHandler.ExecuteAddAsync(new AddAccessLevelCommandQuery((parentId ?? 0).ToStringInvariant(), Map<AccessLevelDto>(accessLevelModel)), cancellationToken).ConfigureAwait(false);
            return true;
        }

        public Task<bool> DeleteAsync(int accessLevelId, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteDeleteAsync(new DeleteAccessLevelCommandQuery(accessLevelId), cancellationToken);

        /// <summary>
        /// The model's Id becomes the key of the update, and the handler's bool is returned as is.
        /// </summary>
        public async Task<bool> UpdateAsync(AccessLevelModel scheduleModel, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new UpdateAccessLevelCommandQuery(scheduleModel.Id.ToStringInvariant(), Map<AccessLevelDto>(scheduleModel)), cancellationToken).ConfigureAwait(false);
    }
}
