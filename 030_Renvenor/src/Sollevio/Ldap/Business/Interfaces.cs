/*
 * Declares the contracts that the LDAP synchronization layer is built on. A worker is started with
 * a SmartService context and an LDAP configuration, and it raises an event when a run finishes. A
 * history service keeps counts and state for each ActiveDirectoryId. The card and operator sync
 * services each return a SyncResultType. The configuration interfaces expose registry-related
 * strings, and IHostConfig adds a REST API config path and an integer count of seconds.
 */
namespace Renvenor.Entrapass.Ldap.Business
{
    using System;
    using System.Threading.Tasks;

    using Renvenor.Entrapass.Ldap.Business.Models;
    using Renvenor.Entrapass.SmartService.Client;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap;

    public interface ISynchronizer
    {
        void Start();
    }

    public interface IWorker
    {
        event EventHandler<SynchronizationFinishEventHandler> SynchronizationFinished;

        Task Start(ISmartServiceContext smartServiceContext, LdapConfigurationModel ldapConfiguration);
    }
}

namespace Renvenor.Entrapass.Ldap.Business.Models
{
    public interface ICommonConfig
    {
        string GlobalEdition64Bits { get; }

        string GlobalEdition32Bits { get; }

        string CorporateEdition64Bits { get; }

        string CorporateEdition32Bits { get; }

        string RegKeyName { get; }
    }

    public interface IHostConfig : ICommonConfig
    {
        string RestApiConfigPath { get; }

        int GetAsynchronousCommandInSeconds { get; }
    }

}

namespace Renvenor.Entrapass.Ldap.Business.Services
{
    using System;
    using System.Threading.Tasks;

    using Renvenor.Entrapass.Ldap.Business.Models;
    using Renvenor.Entrapass.SmartService.Client;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap;

    public interface IIniFileService
    {
        Business.Models.System GetSystem(string filepath);
    }

    public interface ILdapSyncHistoryService
    {
        /// <summary>
        /// Every method takes the directory id, so counts and state are kept per directory.
        /// SyncOperatorService calls IncrementTransactions once for each operator it attempts, and
        /// IncrementSucceededTransactions only when that attempt succeeds.
        /// </summary>
        void BeginSyncTransaction(int activeDirectoryId);

        void FinishSyncTransaction(int activeDirectoryId);

        /// <summary>
        /// If the second argument is left out, each call adds 1.
        /// </summary>
        void IncrementTransactions(int activeDirectoryId, int numberOfTransactions = 1);

        void IncrementSucceededTransactions(int activeDirectoryId, int numberOfTransactions = 1);

        void ConnectionSucceeded(int activeDirectoryId);

        void ConnectionFailed(int activeDirectoryId);

        void InvalidateSync(int activeDirectoryId);

        LdapInformationModel GetLdapInformation(int activeDirectoryId);
    }

    public interface IRegistryService
    {
        SystemInfoModel GetSystemInfo();
    }

    public interface ISyncCardService
    {
        /// <summary>
        /// It has the same signature as ISyncOperatorService, so card and operator syncs report
        /// through the same three-level result.
        /// </summary>
        Task<SyncResultType> StartSynching(LdapConfigurationModel ldapconfig);
    }

    public interface ISyncOperatorService
    {
        Task<SyncResultType> StartSynching(LdapConfigurationModel ldapconfig);
    }

}

namespace Renvenor.Entrapass.Ldap.Business.Models
{
    /// <summary>
    /// Unknown is declared first, so it is the value 0 and the default for an unassigned
    /// SystemType.
    /// </summary>
    public enum SystemType
    {
        Unknown,
        Global,
        Corporate
    }
}
