/*
 * Fetches system information through a single read that takes no session key, unlike the other
 * services. The base Query maps the returned SmartLinkDataRowDTO to EntrapassSystemInfo, and the
 * endpoint is read from SmartServiceConfig when the lambda runs.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.SmartService.Entities;
using Renvenor.Entrapass.SmartService.Queries.SystemInfo;

namespace Renvenor.Entrapass.SmartService.Services
{
    using ApplicationFramework.EntityMapping;
    using Client.Web.Services;
    using ApplicationFramework.Web;

    public class SystemInfoRestService : RestServiceBase, ISystemInfoRestService
    {
        public SystemInfoRestService(IEntityMapperService entityMapsService, IQueryStatusPusher queryStatusPusher)
            : base(entityMapsService, queryStatusPusher)
        {
        }

        public Task<EntrapassSystemInfo> GetIsManagedAccess(CancellationToken ct)
        {
            return Query<SmartLinkDataRowDTO, EntrapassSystemInfo>(() => new GetIsManagedAccessRestQuery().Execute(ct, SmartServiceConfig.Endpoint));
        }
    }
}
