/*
 * Forwards selected application log entries to the cloud event log through ILogAndEventService.
 * After InitializeSubscription, it observes the logging service and keeps cloud-service entries
 * that are neither technical nor development level, plus every technical or development entry.
 * Each kept message is sent asynchronously. Only subscription-based initialization is supported,
 * and it can run once until Dispose resets the flag.
 */
namespace Renvenor.Entrapass.Ldap.Business.Services
{
    using System;
    using System.Reactive.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using ApplicationFramework;
    using ApplicationFramework.Entity;
    using ApplicationFramework.Extensions;
    using ApplicationFramework.Logging;
    using ApplicationFramework.Models;
    using ApplicationFramework.Services;

    using Renvenor.Entrapass.Business.Services;
    using Renvenor.Entrapass.Entities.Logs;

    public class CloudLoggingWatcher : ICloudLoggingWatcher
    {
        #region Fields

        private readonly ILoggingService _loggingService;

        private readonly ILogAndEventService _logAndEventService;

        /// <summary>
        /// Set by InitializeSubscription and cleared only by Dispose; guards against a second
        /// subscription.
        /// </summary>
        private bool _isInitialized;

        #endregion

        #region Constructors

        public CloudLoggingWatcher(ILoggingService loggingService, ILogAndEventService logAndEventService)
        {
            this._loggingService = loggingService;
            _logAndEventService = logAndEventService;
        }

        #endregion

        #region Explicit Interface Methods

        void IInitializable.Initialize()
        {
            throw new NotSupportedException();
        }

        Task IInitializable.InitializeAsync(CancellationToken ct)
        {
            throw new NotSupportedException();
        }

        IDisposable IInitializable.InitializeSubscription()
        {
            if (_isInitialized)
            {
                throw new InvalidOperationException("CloudLoggingWatcher is already initialized.");
            }

            _isInitialized = true;
            return InnerInitializeSubscription();
        }

        bool IInitializable.IsInitialized => _isInitialized;

        #endregion

        #region Methods

        private IDisposable InnerInitializeSubscription()
        {
            // The two merged branches cannot both match one entry: the first excludes the
            // technical and development levels that the second requires. An entry is therefore
            // sent at most once, even though ObserveLogs is subscribed twice.
            return _loggingService.ObserveLogs()
                   .OfType<ILogEntry<RenvenorLogCategory>>()
                   .Where(l => (l.Category & RenvenorLogCategory.CloudService) == RenvenorLogCategory.CloudService && (l.LoggingLevel & LoggingLevelType.Technical) != LoggingLevelType.Technical && (l.LoggingLevel & LoggingLevelType.Development) != LoggingLevelType.Development)
                   .Merge(_loggingService.ObserveLogs().OfType<ILogEntry>().Where(l => (l.LoggingLevel & LoggingLevelType.Development) == LoggingLevelType.Development || (l.LoggingLevel & LoggingLevelType.Technical) == LoggingLevelType.Technical))
                   .SelectMany(InnerLogTask)
                   .SubscribeWithErrorLog(
                       ApplicationFrameworkLogCategory.BackgroundMessageError,
                       "Error while observing the Log for the Cloud Watcher.");
        }

        /// <summary>
        /// Any failure in the cloud call is caught and logged internally and false is returned, so
        /// one failed send does not end the observed sequence.
        /// </summary>
        private async Task<bool> InnerLogTask(ILogEntry logEntry, CancellationToken ct)
        {
            try
            {
                await _logAndEventService.Log(ct, logEntry.GetMessage());
                return true;
            }
            catch (Exception)
            {
                Logging.Instance.LogInternalLogException(logEntry, "Error while trying to log into the Cloud Logger.");
                return false;
            }
        }

        /// <summary>
        /// Only clears the flag so that InitializeSubscription may be called again. The running
        /// subscription stops only when the IDisposable it returned is disposed.
        /// </summary>
        public void Dispose()
        {
            _isInitialized = false;
        }

        #endregion
    }

}
