/*
 * Lists elevators and their floors and sends commands to elevator cabs. Most commands come in two
 * forms: one names a floor group by its id, the other a list of floors. Both put the floor part
 * into the same string argument, so group 4 becomes "4" and floors 1, 2 and 3 become "1,2,3". All
 * commands run through SendAsync as update queries and return the handler's bool. Some methods are
 * other names for existing commands: enabling floors puts them back to schedule, and the floor
 * group temporary unlock is the plain temporary unlock.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Elevators;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Elevators;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Elevator cabs are doors: the door commands, for one floor group or for a list of floors.
    /// </summary>
    public class ElevatorService : ServiceBase, IElevatorService
    {
        public ElevatorService(ISmartService smartService) : base(smartService)
        {
        }

        public async Task<IEnumerable<ElevatorFieldModel>> GetListAsync(ElevatorExtraFieldType extraFields = ElevatorExtraFieldType.Standard, ElevatorOptions options = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // With no options, or options with no Ownerid, every elevator is listed; otherwise
            // only that owner's elevators are listed. The cast gives both branches of the
            // conditional one type.
            ICommandQuery<ArrayOfSmartLinkDataRowDto> query = options?.Ownerid == null
                ? (ICommandQuery<ArrayOfSmartLinkDataRowDto>)new GetListCommandQuery(new ListOptions(ComponentType.Elevator) { ExtraFields = extraFields.ToStringArray() })
                : new GetListOwnerCommandQuery(new ListOwnerOptions(ComponentType.Elevator, options.Ownerid.Value) { ExtraFields = extraFields.ToStringArray() });
            return Map<IEnumerable<ElevatorFieldModel>>(await CommandHandler.ExecuteGetAsync(query, cancellationToken).ConfigureAwait(false));
        }

        /// <summary>
        /// includeUndefined is off unless asked for, and passes to the owner list options as given.
        /// </summary>
        public async Task<IEnumerable<ElevatorFloorFieldModel>> GetElevatorFloorListOwnerAsync(int ownerId, bool includeUndefined = false, ElevatorFloorExtraFieldType extraFields = ElevatorFloorExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<ElevatorFloorFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListOwnerCommandQuery(new ListOwnerOptions(ComponentType.Floor, ownerId) { IncludeUndefined = includeUndefined, ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// A shortcut for the standard floor fields without undefined floors.
        /// </summary>
        public Task<IEnumerable<ElevatorFloorFieldModel>> GetElevatorFloorOwnerAsync(int ownerId, CancellationToken cancellationToken = default(CancellationToken))
            => GetElevatorFloorListOwnerAsync(ownerId, false, ElevatorFloorExtraFieldType.Standard, cancellationToken);

        public Task<bool> OneTimeAccessAsync(int doorId, int floorGroupId, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync(new OneTimeAccessElevatorCommandQuery(doorId.ToStringInvariant(), floorGroupId.ToStringInvariant()), cancellationToken);

        public Task<bool> OneTimeAccessAsync(int doorId, List<int> floorListId, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync(new OneTimeAccessElevatorCommandQuery(doorId.ToStringInvariant(), Floors(floorListId)), cancellationToken);

        /// <summary>
        /// Locking the whole cab uses the door lock query; locking listed floors uses the elevator
        /// lock query.
        /// </summary>
        public Task<bool> LockAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync(new LockDoorCommandQuery(doorId.ToStringInvariant()), cancellationToken);

        public Task<bool> LockAsync(int doorId, List<int> floorListId, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync(new LockElevatorCommandQuery(doorId.ToStringInvariant(), Floors(floorListId)), cancellationToken);

        public Task<bool> UnlockAsync(int doorId, int floorGroupId, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync(new UnlockElevatorCommandQuery(doorId.ToStringInvariant(), floorGroupId.ToStringInvariant()), cancellationToken);

        public Task<bool> UnlockAsync(int doorId, List<int> floorListId, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync(new UnlockElevatorCommandQuery(doorId.ToStringInvariant(), Floors(floorListId)), cancellationToken);

        /// <summary>
        /// The duration goes as whole seconds. The floor group id goes as text in the same place
        /// that UnlockElevatorFloorsTemporaryAsync uses for its floor list.
        /// </summary>
        public Task<bool> UnlockTemporaryAsync(int doorId, TimeSpan duration, int floorGroupId, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync(new TemporarilyUnlockElevatorCommandQuery(doorId.ToStringInvariant(), Seconds(duration), floorGroupId.ToStringInvariant()), cancellationToken);

        public Task<bool> UnlockFloorGroupTemporaryAsync(int doorId, TimeSpan duration, int floorGroupId, CancellationToken cancellationToken = default(CancellationToken))
            => UnlockTemporaryAsync(doorId, duration, floorGroupId, cancellationToken);

        public Task<bool> UnlockElevatorFloorsTemporaryAsync(int doorId, TimeSpan duration, List<int> floorListId, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync(new TemporarilyUnlockElevatorCommandQuery(doorId.ToStringInvariant(), Seconds(duration), Floors(floorListId)), cancellationToken);

        public Task<bool> EnableElevatorFloorAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken))
            => BackToScheduleAsync(doorId, cancellationToken);

        public Task<bool> EnableElevatorFloorAsync(int doorId, List<int> floorListId, CancellationToken cancellationToken = default(CancellationToken))
            => BackToScheduleAsync(doorId, floorListId, cancellationToken);

        public Task<bool> DisableElevatorFloorAsync(int doorId, int floorGroupId, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync(new DisableElevatorFloorCommandQuery(doorId.ToStringInvariant(), floorGroupId.ToStringInvariant()), cancellationToken);

        public Task<bool> DisableElevatorFloorAsync(int doorId, List<int> floorListId, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync(new DisableElevatorFloorCommandQuery(doorId.ToStringInvariant(), Floors(floorListId)), cancellationToken);

        /// <summary>
        /// Enabling and disabling the reader act on the door id alone, with no floor part.
        /// </summary>
        public Task<bool> EnableReaderAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync(new ElevatorEnableReaderCommandQuery(doorId.ToStringInvariant()), cancellationToken);

        public Task<bool> DisableReaderAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync(new ElevatorDisableReaderCommandQuery(doorId.ToStringInvariant()), cancellationToken);

        /// <summary>
        /// Without floors, the door group back-to-schedule query gets the door id and null as its
        /// second argument.
        /// </summary>
        public Task<bool> BackToScheduleAsync(int doorId, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync(new ElevatorBackToScheduleDoorGroupCommandQuery(doorId.ToStringInvariant(), null), cancellationToken);

        /// <summary>
        /// With floors, a separate back-to-schedule query for floors carries the joined list.
        /// </summary>
        public Task<bool> BackToScheduleAsync(int doorId, List<int> floorListId, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync(new ElevatorFloorsBackToScheduleCommandQuery(doorId.ToStringInvariant(), Floors(floorListId)), cancellationToken);

        /// <summary>
        /// Awaits the update, so its bool comes back through this task unchanged.
        /// </summary>
        private async Task<bool> SendAsync(ICommandQuery<ServiceCommandResultDto> query, CancellationToken cancellationToken)
            => await CommandHandler.ExecuteUpdateAsync(query, cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Joins with commas and no spaces; an empty list gives an empty text.
        /// </summary>
        private static string Floors(IEnumerable<int> floorListId) => string.Join(",", floorListId);

        /// <summary>
        /// The format "0" rounds to whole seconds with no decimal part, so 90.6 seconds gives "91"
        /// and 1.4 seconds gives "1". A negative duration keeps its minus sign.
        /// </summary>
        private static string Seconds(TimeSpan duration) => duration.TotalSeconds.ToString("0", CultureInfo.InvariantCulture);
    }
}
