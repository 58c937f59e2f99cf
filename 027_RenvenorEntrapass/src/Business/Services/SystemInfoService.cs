/*
 * Exposes the managed-access system information by passing the call straight through to the system
 * info REST client. The identity context is only handed to the base class.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Services;
using Renvenor.Entrapass.Client.Web.Services;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Services
{
    public class SystemInfoService : BusinessServiceBase, ISystemInfoService
    {
        private readonly ISystemInfoRestService _systemInfoService;
        #region Constructors and Destructors


        public SystemInfoService(ISystemInfoRestService systemInfoService, IIdentityContext<Operator> identityContext) : base(identityContext)
        {
            _systemInfoService = systemInfoService;
        }

        #endregion

        #region Interface impl

        /// <summary>
        /// Returns the client result unchanged, with no caching or mapping here; the cancellation
        /// token is passed through.
        /// </summary>
        public async Task<EntrapassSystemInfo> GetIsManagedAccess(CancellationToken ct)
        {
            return await _systemInfoService.GetIsManagedAccess(ct);
        }

        #endregion
    }
}
