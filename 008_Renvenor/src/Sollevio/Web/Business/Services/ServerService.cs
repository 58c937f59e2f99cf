/*
 * Fetches a server's settings with a GET to Api/Settings under the given base address, read back
 * as a ServerSettingsModel.
 */
namespace Renvenor.Entrapass.Web.Business.Services
{
    using global::System.Threading;
    using global::System.Threading.Tasks;

    using Renvenor.Entrapass.SmartService.Client;
    using Renvenor.Entrapass.SmartService.Client.Infrastructure;
    using Renvenor.Entrapass.Web.Server.Business.Models;

    public class ServerService
    {
        private readonly UserSpaceRepository repository;
        private readonly ISmartServiceContext context;

        public ServerService(ISmartServiceContext context, UserSpaceRepository repository)
        {
            this.context = context;
            this.repository = repository;
        }

        public Task<ServerSettingsModel> GetSettingsAsync(global::System.Uri baseUrl, CancellationToken cancellationToken)
        {
            // A null address returns a completed task holding null, so callers get a null model
            // rather than an exception.
            if (baseUrl == null)
            {
                return Task.FromResult<ServerSettingsModel>(null);
            }

            // Segments are appended in call order, Api then Settings, and the token goes to the
            // send.
            return
                QueryBuilder.Create(baseUrl)
                    .Endpoint("Api")
                    .Endpoint("Settings")
                    .Get()
                    .ToQuery()
                    .SendAsync<ServerSettingsModel>(cancellationToken);
        }
    }
}
