/*
 * Holds the cached Entrapass system information and fills it lazily. Asynchronous initialisation
 * reads the SmartService credentials, points SmartServiceConfig at their API endpoint, then asks
 * the system info service for the managed-access details. Any failure is logged and replaced by a
 * SystemType of Unknown. GetState reruns the whole sequence whenever the cache is empty or
 * Unknown, so a failed start is retried on the next read. Of the initialisation entry points, only
 * InitializeAsync is supported.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ApplicationFramework;
using Renvenor.Entrapass.Ldap.Business.Interfaces;
using Renvenor.Entrapass.Ldap.Business.Models;
using Renvenor.Entrapass.Business.Services;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.SmartService;
using Renvenor.Entrapass.Business.Extensions;
using ApplicationFramework.Logging;

namespace Renvenor.Entrapass.Ldap.Business.Services
{
    public class EntrapassSystemInfoStateService : IStateService<EntrapassSystemInfo>, IInitializable, IDisposable
    {
        private readonly ICredentialsProvider<SmartServiceCredentialInfo> _credentialsProvider;
        private readonly ISystemInfoService _systemInfoService;

        private Boolean _isInitialized;
        private EntrapassSystemInfo _serviceInfo;

        public EntrapassSystemInfoStateService(
            ICredentialsProvider<SmartServiceCredentialInfo> credentialsProvider,
            ISystemInfoService systemInfoService)
        {
            _credentialsProvider = credentialsProvider;
            _systemInfoService = systemInfoService;
        }

        #region State Initialisation
        void IInitializable.Initialize()
        {
            throw new NotSupportedException();
        }

        Task IInitializable.InitializeAsync(CancellationToken ct)
        {
            // Guards against a second InitializeAsync. The flag is set before the work runs, so a
            // failing init still counts as initialised, and recovery happens through GetState
            // instead.
            if (_isInitialized)
            {
                throw new InvalidOperationException("SystemInfoStateService is already initialized.");
            }

            _isInitialized = true;

            return InternalInit(ct);
        }

        IDisposable IInitializable.InitializeSubscription()
        {
            throw new NotSupportedException();
        }

        Boolean IInitializable.IsInitialized
        {
            get { return _isInitialized; }
        }

        async Task InternalInit(CancellationToken ct)
        {
            try
            {
                var credentialInfo = await _credentialsProvider.RetrieveCredentials(ct);

                // We need to initialize the Endpoint first in order to call IsManagedAccess.
                SmartServiceConfig.SetEndpoint(credentialInfo.ApiEndpoint);

                _serviceInfo = await _systemInfoService.GetIsManagedAccess(ct);
            }
            catch (Exception ex) { Logging.Instance.LogException(ex, "Error while initializing the credentials and gathering IsManagedAccess info."); _serviceInfo = new EntrapassSystemInfo() { SystemType = SystemType.Unknown }; }

            await SetState(ct, _serviceInfo);
        }
        #endregion State Initialisation

        public async Task<EntrapassSystemInfo> GetState(CancellationToken ct)
        {
            // Each call made while the state is missing or Unknown performs a full credential read
            // and service query, with no lock, so concurrent callers can each trigger one.
            if (_serviceInfo == null || _serviceInfo.SystemType == SystemType.Unknown)
            {
                await InternalInit(ct);
            }
            return await Task.FromResult(_serviceInfo);
        }

        public async Task SetState(CancellationToken ct, EntrapassSystemInfo value)
        {
            _serviceInfo = value;
        }

        public void Dispose()
        {
            _isInitialized = false;
        }
    }
}
