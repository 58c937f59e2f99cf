/*
 * Exposes door and output commands on DoorService by building a command query object for each call
 * and handing it to CommandHandler, whose result is returned unchanged. Identifiers and flags are
 * turned into invariant-culture strings first, so the request text does not depend on the
 * machine's locale. Most commands go through ExecuteGetAsync or ExecuteUpdateAsync, while
 * OpenDoorAsync reads a one-byte reply from a stream instead.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public partial class DoorService : ServiceBase, IDoorService
    {
        /// <summary>
        /// Duration is sent as whole seconds, so a 90.6 second span becomes "91", and anything
        /// under half a second becomes "0".
        /// </summary>
        public async Task<bool> UnlockTemporaryAsync(int doorId, TimeSpan duration, CancellationToken cancellationToken)
            => await CommandHandler.ExecuteGetAsync(new TemporarilyUnlockDoorCommandQuery(
                doorId.ToStringInvariant(), duration.TotalSeconds.ToString("0", System.Globalization.CultureInfo.InvariantCulture)), cancellationToken).ConfigureAwait(false);

        public async Task<bool> LockAsync(int doorId, CancellationToken cancellationToken)
            => await CommandHandler.ExecuteGetAsync(new LockDoorCommandQuery(doorId.ToStringInvariant()), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// The nullable flag keeps three states, so leaving forceSend null is not treated the same
        /// as passing false.
        /// </summary>
        public async Task<bool> ArmAsync(int doorId, bool? forceSend, CancellationToken cancellationToken)
            => await CommandHandler.ExecuteGetAsync(new ArmDoorCommandQuery(doorId.ToStringInvariant(), forceSend.ToNullableOneZero()), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Builds its query exactly as ArmAsync does, differing only in the command type.
        /// </summary>
        public async Task<bool> DisarmAsync(int doorId, bool? forceSend, CancellationToken cancellationToken)
            => await CommandHandler.ExecuteGetAsync(new DisarmDoorCommandQuery(doorId.ToStringInvariant(), forceSend.ToNullableOneZero()), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Takes an output identifier rather than a door identifier; DeactiveOutputAsync is its
        /// counterpart.
        /// </summary>
        public async Task<bool> ActiveOutputAsync(int outputId, CancellationToken cancellationToken)
            => await CommandHandler.ExecuteGetAsync(new ActivateOutputCommandQuery(outputId.ToStringInvariant()), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// When force is false the flag is passed as null instead of "0", unlike ArmAsync,
        /// where a false value goes through ToNullableOneZero.
        /// </summary>
        public async Task<bool> EnableReaderAsync(int doorId, bool force, CancellationToken cancellationToken)
            => await CommandHandler.ExecuteUpdateAsync(new EnableReaderCommandQuery(doorId.ToStringInvariant(), force ? "1" : null), cancellationToken).ConfigureAwait(false);

        public async Task<bool> DeactiveOutputAsync(int outputId, CancellationToken cancellationToken)
            => await CommandHandler.ExecuteGetAsync(new DeactivateOutputCommandQuery(outputId.ToStringInvariant()), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Uses the same rule as EnableReaderAsync, where false is sent as null rather than "0".
        /// </summary>
        public async Task<bool> DisableReaderAsync(int doorId, bool force, CancellationToken cancellationToken)
            => await CommandHandler.ExecuteUpdateAsync(new DisableReaderCommandQuery(doorId.ToStringInvariant(), force ? "1" : null), cancellationToken).ConfigureAwait(false);

        public async Task<bool> OneTimeAccessAsync(int doorId, CancellationToken cancellationToken)
            => await CommandHandler.ExecuteUpdateAsync(new OneTimeAccessCommandQuery(doorId.ToStringInvariant()), cancellationToken).ConfigureAwait(false);

        public async Task<bool> DoorBackToScheduleAsync(int doorId, CancellationToken cancellationToken)
            => await CommandHandler.ExecuteUpdateAsync(new DoorBackToScheduleCommandQuery(doorId.ToStringInvariant()), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Passes the raw integer door id to the query, unlike the other commands, which convert it
        /// to a string first.
        /// </summary>
        public async Task<bool> OpenDoorAsync(int doorId, CancellationToken cancellationToken)
        {
            var buffer = new byte[1];
            using (var stream = await CommandHandler.ReadStreamAsync(new OpenDoorCommandQuery(doorId), cancellationToken).ConfigureAwait(false))
            {
                // A zero count means the stream ended before any reply arrived, so this throws
                // instead of reading the buffer's default zero as a plain failure.
                var readByteCount = await stream.ReadAsync(buffer, 0, 1, cancellationToken).ConfigureAwait(false);
                if (readByteCount == 0)
                    throw new EndOfStreamException(Constants.CommInterruptedEndOfStreamError);
            }

            // Only a reply byte of exactly 1 counts as success; every other value returns false.
            return buffer[0] == 1;
        }
    }
}
