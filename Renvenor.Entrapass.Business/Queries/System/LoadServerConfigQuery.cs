using System.Reactive.Linq;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Queries.System
{
    /// <summary>
    /// Puts the client's startup settings (the configuration service: ServerConfig.xml of the
    /// program's site) into ServerConfig, the server's address among them; the program's start runs
    /// it before the login. A file that cannot be read comes as the error.
    /// </summary>
    public class LoadServerConfigQuery
    {
        public IAsyncData<ServerConfigDTO> Execute()
        {
            return ServiceProvider.Instance.Resolve<IConfigurationService>().GetConfig()
                .ErrorsAsExceptions()
                .Select(response => (ServerConfigDTO)response)
                .Do(config =>
                {
                    foreach (var item in config.Items ?? new ServerConfigEntryDTO[0])
                        ServerConfig.Set(item.Key, item.Value);
                })
                .AsAsyncData();
        }
    }
}
