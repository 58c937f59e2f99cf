using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ApplicationFramework;
using ApplicationFramework.Logging;
using JetBrains.Annotations;
using Renvenor.Entrapass.Business.Extensions;
using Renvenor.Entrapass.Ldap.Business.Models;

namespace Renvenor.Entrapass.Ldap.Business.Services
{
    /// <summary>
    /// Keeps the last synchronisation dates in one file at a fixed path, read and rewritten whole
    /// on every call.
    /// </summary>
    public class LdapPersistentSyncStatusService : IStateService<LdapLastSyncInfo[]>
    {
        private readonly ISerializer _serializer;
        private readonly String      _filePath;

        /// <summary>
        /// Initializes a new instance of the <see cref="LdapPersistentSyncStatusService"/> class.
        /// </summary>
        /// <param name="serializer">The serializer.</param>
        /// <param name="iniFilePath">Path to sync status file.</param>
        public LdapPersistentSyncStatusService(ISerializer serializer, [NotNull] String iniFilePath)
        {
            _serializer = serializer;

            _filePath = iniFilePath;

            // The file is created empty here so that the first read finds a file instead of
            // throwing.
            if (!File.Exists(_filePath))
            {
                File.Create(_filePath).Dispose(); // Liberates the handle
            }
        }
    

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <param name="ct">The cancellation token.</param>
        /// <returns>Task returning the Ldap sync status.</returns>
        public async Task<LdapLastSyncInfo[]> GetState(CancellationToken ct)
        {
            // Any read or deserialisation failure is logged and turns into an empty array, so
            // callers never get an exception or null from this method.
            try
            {
                using (var readFile = new StreamReader(_filePath))
                {
                    var syncInfo = await readFile.ReadToEndAsync();

                    readFile.Close();

                    var syncInfoDeserialize = _serializer.Deserialize<LdapLastSyncInfo[]>(syncInfo);

                    // An empty file can deserialise to null; that case also yields an empty array.
                    return syncInfoDeserialize ?? Enumerable.Empty<LdapLastSyncInfo>().ToArray();
                }
            }
            catch (Exception ex)
            {
                Logging.Instance.LogException(ex, "Error while retrieving last AD sync dates.");

                return Enumerable.Empty<LdapLastSyncInfo>().ToArray();
            }
        }

        /// <summary>
        /// Sets the state.
        /// </summary>
        /// <param name="ct">The cancelation token.</param>
        /// <param name="value">The Ldap sync status.</param>
        /// <returns>Task.</returns>
        public async Task SetState(CancellationToken ct, LdapLastSyncInfo[] value)
        {
            // Passing false truncates the file, so each call replaces the whole stored state
            // rather than appending to it.
            using (var writeFile = new StreamWriter(_filePath, false))
            {
                var syncStatusSerialize = _serializer.Serialize(value);

                await writeFile.WriteAsync(syncStatusSerialize.ToString(CultureInfo.InvariantCulture));
                await writeFile.FlushAsync();
                writeFile.Close();
            }
        }
    }
}
