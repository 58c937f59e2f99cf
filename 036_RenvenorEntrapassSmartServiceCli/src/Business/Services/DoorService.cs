/*
 * Door operations are turned into command query objects, awaited through the CommandHandler with
 * ConfigureAwait(false), and the raw results are mapped into door, schedule, access-level and
 * Salto models. Most methods follow that one path and differ only in which query and options they
 * build. Several list overloads converge on GetDoorsAsync or on ToListOwnerOptions. The Salto
 * methods exchange XML text through a special-data command, deserialized on read and serialized on
 * write around Map. SetAccessLevelDoorAsync changes the model it receives before sending it.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic;
using DoorLightComponentModel = Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Doors.DoorLightComponentModel;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public partial class DoorService : ServiceBase, IDoorService
    {
        /// <summary>
        /// Keeps no state of its own: the smart service goes to the base constructor, and the
        /// methods below reach it through CommandHandler, Map and SmartService.
        /// </summary>
        public DoorService(ISmartService smartService) : base(smartService)
        {
        }

        #region Methods -> Public
        public async Task<IEnumerable<ScheduleFieldModel>> GetScheduleListAsync(int doorId, bool allowExtended = false, bool includeUndefined = false, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The flag picks one of two different queries; includeUndefined only has an effect on
            // the extended path.
            if (allowExtended)
            {
                // Extra fields are fixed to the standard set here; callers of this method cannot
                // widen them.
                var extraFields = ScheduleExtraFieldType.Standard;

                // The owner list query is aimed at schedules, with the door as owner, so it yields
                // the schedules attached to that door.
                var extendedOptions = new ListOwnerOptions(ComponentType.Schedule, doorId)
                {
                    ExtraFields = extraFields.ToStringArray(),
                    IncludeUndefined = includeUndefined
                };

                var dataQuery = new GetListOwnerCommandQuery(extendedOptions);

                var actionResponse = await CommandHandler.ExecuteGetAsync(dataQuery, cancellationToken).ConfigureAwait(false);
                return Map<IEnumerable<ScheduleFieldModel>>(actionResponse);
            }

            // Without extended mode a dedicated query is used that takes only the door id, so
            // includeUndefined is ignored.
            var query = new GetSchedulesNoExtendedByOwnerCommandQuery(doorId);

            var result = await CommandHandler.ExecuteGetAsync(query, cancellationToken).ConfigureAwait(false);
            return Map<IEnumerable<ScheduleFieldModel>>(result);
        }

        public async Task<IEnumerable<DoorLightComponentModel>> GetDoorListByOwnerAsync(int ownerId, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The generic argument fixes the DTO type the response is read into before it is
            // mapped to light models.
            var query = new GetSingleDoorListByOwnerCommandQuery<ArrayOfLightComponentOfDoorDto>(ownerId);

            var result = await CommandHandler.ExecuteGetAsync(query, cancellationToken).ConfigureAwait(false);
            return Map<IEnumerable<DoorLightComponentModel>>(result);
        }

        public async Task<DoorFeaturesModel> GetFeaturesAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken))
        {
            var query = new GetDoorFeaturesCommandQuery(doorId);

            var result = await CommandHandler.ExecuteGetAsync(query, cancellationToken).ConfigureAwait(false);
            return Map<DoorFeaturesModel>(result);
        }

        public async Task<IEnumerable<DoorLastAccessModel>> GetLastAccessAsync(int doorId, DoorTypes doorAccessType, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Exit maps to 1 and every other DoorTypes value to 0, sent as the invariant text "1"
            // or "0".
            int accessType = (doorAccessType == DoorTypes.Exit) ? 1 : 0;

            var query = new GetLastDoorAccessCommandQuery(doorId, accessType.ToStringInvariant());

            var result = await CommandHandler.ExecuteGetAsync(query, cancellationToken).ConfigureAwait(false);
            return Map<IEnumerable<DoorLastAccessModel>>(result);
        }

        public async Task<DoorLastAccessModel> GetLastestAccessAsync(int doorId, DoorTypes doorAccessType, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Reuses the full list and takes its first entry in the order returned; an empty list
            // gives null rather than an exception.
            var allLastAccess = await GetLastAccessAsync(doorId, doorAccessType, cancellationToken).ConfigureAwait(false);
            return allLastAccess.FirstOrDefault();
        }

        public async Task<IEnumerable<DoorOutputModel>> GetOutputListAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken))
        {
            var query = new GetDoorOutputsCommandQuery(doorId);

            var result = await CommandHandler.ExecuteGetAsync(query, cancellationToken).ConfigureAwait(false);
            return Map<IEnumerable<DoorOutputModel>>(result);
        }

        public async Task<DoorAccessLevelModel> GetAccessLevelAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken))
        {
            var query = new GetAccessLevelDoorCommandQuery(doorId);

            var result = await CommandHandler.ExecuteGetAsync(query, cancellationToken).ConfigureAwait(false);
            return Map<DoorAccessLevelModel>(result);
        }

        public async Task<DoorAccessLevelModel> SetAccessLevelDoorAsync(int doorId, DoorAccessLevelModel doorAccessLevel, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Mutates the caller's model: its Id is overwritten, so the doorId argument wins over
            // any id the model already held.
            doorAccessLevel.Id = doorId;

            // Items are renumbered from 1 in enumeration order; three items end up with ids 1, 2
            // and 3 whatever they held before. A null item collection would throw here.
            var n = 1;

            // ToArray iterates over a snapshot, but the items are the same objects, so the new ids
            // land on the caller's items.
            foreach (var item in doorAccessLevel.DoorAccessLevelItems.ToArray())
            {
                item.Id = n;
                n++;
            }

            // Mapping happens after renumbering so the DTO carries the door id and the sequential
            // item ids.
            var doorAccessLevelDto = Map<DoorAccessLevelDto>(doorAccessLevel);

            // The door id travels twice, as the text key of the command and inside the DTO body.
            var result = await CommandHandler.ExecuteAsync(new SetAccessLevelDoorCommandQuery(doorAccessLevelDto.Id.ToString(), doorAccessLevelDto), cancellationToken).ConfigureAwait(false);
            // Returns what the server sends back, mapped again, not the model that was passed in.
            return Map<DoorAccessLevelModel>(result);
        }
        #endregion
            #region Methods -> Lists, record and commands
        /// <summary>
        /// Whole door list with no owner filter, limited only by the chosen extra fields.
        /// </summary>
        public async Task<IEnumerable<DoorFieldModel>> GetListAsync(DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<DoorFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(new ListOptions(ComponentType.Door) { ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Owner filtering, undefined rows and physical address all come from the options via
        /// ToListOwnerOptions.
        /// </summary>
        public async Task<IEnumerable<DoorFieldModel>> GetListAsync(DoorOptions options, DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<DoorFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListOwnerByCommandQuery(ToListOwnerOptions(options, extraFields)), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Passes the same arguments GetUnassignedAsync passes when includeExitDoors is null, so
        /// for one controller id the two calls return the same doors.
        /// </summary>
        public Task<IEnumerable<DoorFieldModel>> GetListAsync(int controllerId, DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => GetDoorsAsync(controllerId, true, false, extraFields, cancellationToken);

        /// <summary>
        /// Owner list query for doors owned by ownerId, with the caller's undefined and extra-field
        /// choices.
        /// </summary>
        public async Task<IEnumerable<DoorFieldModel>> GetListOwnerAsync(int ownerId, bool includeUndefined = false, DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<DoorFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListOwnerCommandQuery(new ListOwnerOptions(ComponentType.Door, ownerId) { IncludeUndefined = includeUndefined, ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// A null doorOptions is replaced by a default DoorOptions so ToListOwnerOptions never
        /// dereferences null.
        /// </summary>
        public async Task<IEnumerable<DoorFieldModel>> GetListOwnerAsync(DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, DoorOptions doorOptions = null, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<DoorFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListOwnerCommandQuery(ToListOwnerOptions(doorOptions ?? new DoorOptions(), extraFields)), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Site filtering is done by a dedicated site query built from siteId alone.
        /// </summary>
        public async Task<IEnumerable<DoorFieldModel>> GetListBySiteAsync(int siteId, DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<DoorFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetDoorsBySiteCommandQuery(siteId), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// A null includeExitDoors counts as true.
        /// </summary>
        public Task<IEnumerable<DoorFieldModel>> GetAssignedAsync(int controllerId, DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, bool? includeExitDoors = null, CancellationToken cancellationToken = default(CancellationToken))
            => GetDoorsAsync(controllerId, includeExitDoors ?? true, true, extraFields, cancellationToken);

        /// <summary>
        /// A null controllerId is sent as 0, and exit doors are again included unless the caller
        /// passes false.
        /// </summary>
        public Task<IEnumerable<DoorFieldModel>> GetUnassignedAsync(int? controllerId = null, DoorExtraFieldType extraFields = DoorExtraFieldType.Standard, bool? includeExitDoors = null, CancellationToken cancellationToken = default(CancellationToken))
            => GetDoorsAsync(controllerId ?? 0, includeExitDoors ?? true, false, extraFields, cancellationToken);

        /// <summary>
        /// The list row of one door; null when there is none.
        /// </summary>
        public async Task<DoorFieldModel> GetAsync(int doorId, DoorExtraFieldType extraFields, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<DoorFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(new ListOptions(ComponentType.Door) { FieldId = doorId, ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false)).FirstOrDefault();

        /// <summary>
        /// Full door record, read with the System login options and converted by DoorModelsMap
        /// instead of the generic Map.
        /// </summary>
        public async Task<DoorModel> GetAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken))
            => DoorModelsMap.ToModel(await CommandHandler.ExecuteAsync(new Queries.Doors.GetDoorCommandQuery(SmartService.LoginOptions.System, doorId), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The hierarchy query gets the door id with its second argument left null.
        /// </summary>
        public async Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<HierarchyModel>>(await CommandHandler.ExecuteGetAsync(new GetHierarchyCommandQuery(doorId, null), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Mirror of GetAsync: DoorModelsMap builds the DTO, and the handler's boolean is returned
        /// as is.
        /// </summary>
        public async Task<bool> UpdateAsync(DoorModel door, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteAsync(new Queries.Doors.UpdateDoorCommandQuery(SmartService.LoginOptions.System, DoorModelsMap.ToDto(door)), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Returns the handler's task directly without awaiting, so any exception surfaces when the
        /// caller awaits.
        /// </summary>
        public Task<bool> DeleteAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteDeleteAsync(new Queries.Doors.DeleteDoorCommandQuery(SmartService.LoginOptions.System, doorId), cancellationToken);

        /// <summary>
        /// The door id is sent as invariant text and the handler's result comes back as a boolean.
        /// </summary>
        public async Task<bool> UnlockAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteGetAsync(new Infrastructure.Queries.UnlockDoorCommandQuery(doorId.ToStringInvariant()), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Each Salto reader passes option and data straight through and differs only in the DTO
        /// type the XML is read into and the model it maps to.
        /// </summary>
        public Task<SaltoDBPPDDoorModel> GetSaltoDBPPDDoorListAsync(int option, int data, CancellationToken cancellationToken = default(CancellationToken))
            => GetSaltoSpecialDataAsync<SaltoDBPPDDoorDto, SaltoDBPPDDoorModel>(option, data, cancellationToken);

        public Task<SaltoAppModel> GetSaltoAppRunningStatusAsync(int option, int data, CancellationToken cancellationToken = default(CancellationToken))
            => GetSaltoSpecialDataAsync<SaltoAppDto, SaltoAppModel>(option, data, cancellationToken);

        public Task<SaltoAutomaticChangesListModel> GetSaltoAutomaticChangesListAsync(int option, int data, CancellationToken cancellationToken = default(CancellationToken))
            => GetSaltoSpecialDataAsync<SaltoAutomaticChangesListDto, SaltoAutomaticChangesListModel>(option, data, cancellationToken);

        public Task<SaltoDBTimezonesModel> GetSaltoTimeZoneListAsync(int option, int data, CancellationToken cancellationToken = default(CancellationToken))
            => GetSaltoSpecialDataAsync<SaltoDBTimezonesDto, SaltoDBTimezonesModel>(option, data, cancellationToken);

        public Task<SaltoDBCalendarsModel> GetSaltoCalendarListAsync(int option, int data, CancellationToken cancellationToken = default(CancellationToken))
            => GetSaltoSpecialDataAsync<SaltoDBCalendarsDto, SaltoDBCalendarsModel>(option, data, cancellationToken);

        /// <summary>
        /// The Salto data comes as XML text in the SpecialData result.
        /// </summary>
        private async Task<TModel> GetSaltoSpecialDataAsync<TDto, TModel>(int option, int data, CancellationToken cancellationToken)
        {
            // Both integers are sent as invariant-culture text.
            var result = await CommandHandler.ExecuteGetAsync(new GetSaltoSpecialDataCommandQuery(option.ToStringInvariant(), data.ToStringInvariant()), cancellationToken).ConfigureAwait(false);
            // A null Result becomes an empty string, so GetBytes always gets text and the stream
            // is built from UTF-8 bytes.
            using (var stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(result.Result ?? string.Empty)))
            {
                // Deserializing and mapping both finish inside the using block, before the stream
                // is disposed.
                return Map<TModel>(stream.DeserializeXml<TDto>());
            }
        }

        public async Task<bool> SetSaltoDBPPDDoorListAsync(int option, SaltoPPDConfigurationModel configuration, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Reverse of the read path: model to DTO, DTO to an XML stream, and the reader turns
            // that stream into one string; disposing the reader also closes the stream.
            using (var reader = new System.IO.StreamReader(Map<SaltoPPDConfigurationDto>(configuration).ToXmlStream()))
            {
                // Unlike the read path, the option goes in as an integer, with the XML text as its
                // data.
                var specialOption = new Infrastructure.NewQueries.Cards.SpecialOptionDto { Option = option, Data = reader.ReadToEnd() };
                // The handler's boolean is the method's result.
                return await CommandHandler.ExecuteUpdateAsync(new UpdateSaltoSpecialOptionCommandQuery(specialOption), cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Shared by the DoorOptions list overloads; it copies owner id, the undefined flag and
        /// physical address, and a null options argument would throw.
        /// </summary>
        private static ListOwnerOptions ToListOwnerOptions(DoorOptions options, DoorExtraFieldType extraFields)
        {
            return new ListOwnerOptions(ComponentType.Door, options.OwnerId)
            {
                IncludeUndefined = options.IncludeUndefined,
                PhysicalAddress = options.PhysicalAddress,
                ExtraFields = extraFields.ToStringArray()
            };
        }
        #endregion
    }
}
