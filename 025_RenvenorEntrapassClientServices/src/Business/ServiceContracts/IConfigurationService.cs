/*
 * Contract whose single call fetches the configuration; it takes no sdKey.
 */
using Indeed;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IConfigurationService
    {
        IAsyncData<IRestResponse> GetConfig();
    }
}
