/*
 * Sends door-related commands through the shared CommandHandler and reads back their results:
 * returning a door contact to its schedule, disabling a door contact, changing a door's unlock
 * schedule, listing the doors under a controller, and prefixing an input's names. Each method
 * builds one or two command queries from integer ids formatted with ToStringInvariant.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public partial class DoorService : ServiceBase, IDoorService
    {
        public async Task<bool> DoorContactBackToScheduleAsync(int doorId, CancellationToken cancellationToken)
        {
            using (var stream = await CommandHandler.ExecuteAsync<System.IO.Stream>(
                    new ReturnScheduleDoorContactCommandQuery(doorId.ToStringInvariant()), cancellationToken)
                .ConfigureAwait(false))
            {
                // Success means the door id echoed in the returned XML equals the requested one;
                // any other id gives false rather than an exception.
                return stream.DeserializeXml<ScheduleDoorContactDto>().DoorID == doorId;
            }
        }

        public async Task<bool> DoorContactDisableAsync(int doorId, CancellationToken cancellationToken)
        {
            return (bool) await this.CommandHandler.ExecuteGetAsync<ServiceCommandResultDto>(new DisableDoorContactCommandQuery(doorId.ToStringInvariant()), cancellationToken).ConfigureAwait(continueOnCapturedContext:false);            
        }

      
        public async Task<bool> ModifyScheduleAsync(int doorId, int scheduleId, CancellationToken cancellationToken)
        {
            var command = new ModifyDoorUnlockScheduleCommandQuery(doorId.ToStringInvariant(), scheduleId.ToStringInvariant());
            return (bool)(await this.CommandHandler.ExecuteUpdateAsync<ServiceCommandResultDto>(command, cancellationToken).ConfigureAwait(continueOnCapturedContext: false));
        }

        public async Task<IEnumerable<DoorFieldModel>> GetDoorsAsync(int controllerId, bool? includeExitDoors, bool useOwner, DoorExtraFieldType extraFields, CancellationToken cancellationToken = default(CancellationToken))
        {
            // For controllerId 7 the base filter is "State=1[AND]FKParent=7", which keeps only
            // rows whose parent is that controller.
            var listFilter = $"State=1[AND]FKParent={controllerId}";
            // The extra clause is added only when includeExitDoors is exactly false; null behaves
            // like true and leaves the filter unchanged.
            if (includeExitDoors == false)
                listFilter += "[AND]((Info3<5[AND]KTType=5)[OR](Info3<2[AND]KTType=9))";
            ICommandQuery<ArrayOfSmartLinkDataRowDto> command;
            // The owner-scoped query also receives controllerId, while the plain list query is
            // scoped only by component type and relies on the FKParent filter; both share the same
            // extra fields and filter.
            if(useOwner)
                command = new GetListOwnerByCommandQuery(new ListOwnerOptions(ComponentType.Door, controllerId) { ExtraFields = extraFields.ToStringArray(), ListFilter = listFilter });
            else
                command = new GetListCommandQuery(new ListOptions(ComponentType.Door) { ExtraFields = extraFields.ToStringArray(), ListFilter = listFilter });

            var result = await CommandHandler.ExecuteGetAsync(command, cancellationToken).ConfigureAwait(false);
            return Map<IEnumerable<DoorFieldModel>>(result);
        }

        public async Task SetDoorNameAsync(int inputId, string namePrefix, CancellationToken cancellationToken = default(CancellationToken))
        {
            
            // Zero or negative ids, and an input that comes back null, end the method without any
            // update.
            if (inputId > 0)
            {
                var input = await CommandHandler.ExecuteGetAsync(new GetInputByIdCommandQuery(inputId), cancellationToken).ConfigureAwait(continueOnCapturedContext: false); 
                if (input != null)
                {
                    // The prefix is prepended again on every call, so "A-" applied twice to "Door"
                    // gives "A-A-Door".
                    input.PrimaryName = namePrefix + input.PrimaryName;
                    input.SecondaryName = namePrefix + input.SecondaryName;
                    // The whole fetched input is written back, so only the two name fields differ
                    // from what was read.
                    await CommandHandler.ExecuteUpdateAsync(new UpdateInputCommandQuery(input.Id.ToStringInvariant(), input), cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                }
            }
        }

    }
}
