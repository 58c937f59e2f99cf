/*
 * Stores preferences as JSON at config/appconfig.json inside the user space repository. Reads
 * deserialize the file and fall back to defaults; saves serialize the preferences and write them
 * synchronously.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Renvenor.Entrapass.Web.Business.Models;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Keeps the application's preferences in the user space file.
    /// </summary>
    public class AppService
    {
        private const string FileName = "appconfig.json";
        private const string ConfigPath = "config";

        private readonly UserSpaceRepository repository;

        public AppService(UserSpaceRepository repository)
        {
            this.repository = repository;
        }

        /// <summary>
        /// A missing or empty file gives the default preferences.
        /// </summary>
        public async Task<AppConfigModel> ReadAppConfigAsync(CancellationToken cancellationToken)
        {
            string json = await this.repository.ReadAsync(Path.Combine(ConfigPath, FileName), cancellationToken);
            // Whitespace-only text counts as empty, and a JSON literal null deserializes to null,
            // so both cases also fall back to a new AppConfigModel.
            return (!string.IsNullOrWhiteSpace(json) ? JsonConvert.DeserializeObject<AppConfigModel>(json) : null) ?? new AppConfigModel();
        }

        public Task SaveAppConfigAsync(AppConfigModel appConfig)
        {
            // The write finishes before the already-completed task is returned, so any error is
            // thrown directly from the call instead of through the task.
            this.repository.Write(Path.Combine(ConfigPath, FileName), JsonConvert.SerializeObject(appConfig));
            return Task.CompletedTask;
        }
    }
}
