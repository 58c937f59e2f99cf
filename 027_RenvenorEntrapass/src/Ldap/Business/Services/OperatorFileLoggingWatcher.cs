/*
 * Writes operator log entries to a file. It observes the shared log stream, keeps the
 * IRenvenorLogEntry items whose category includes the Operator flag, and passes each one to the
 * injected logger as a CSV line. Only InitializeSubscription is supported, and only once until
 * Dispose clears the flag; the caller owns the returned subscription.
 */
using ApplicationFramework;
using ApplicationFramework.Extensions;
using ApplicationFramework.Logging;
using ApplicationFramework.Services;
using System;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Business.Extensions;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Logs;

namespace Renvenor.Entrapass.Ldap.Business.Services
{
    public class OperatorFileLoggingWatcher : IFileLoggingWatcher
    {
        private readonly ILoggingService _loggingService;
        private readonly ILogger _logger;
        private bool _isInitialized;

        public OperatorFileLoggingWatcher(ILoggingService loggingService, ILogger logger)
        {
            _loggingService = loggingService;
            _logger = logger;
        }

        #region IInitializable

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
                throw new InvalidOperationException("OperatorFileLoggingWatcher is already initialized.");
            }
            _isInitialized = true;

            return InnerInitializeSubscription();
        }

        bool IInitializable.IsInitialized
        {
            get { return _isInitialized; }
        }

        private IDisposable InnerInitializeSubscription()
        {
            return _loggingService.ObserveLogs()
                .OfType<IRenvenorLogEntry>()
                .Where(entry => (entry.Category & RenvenorLogCategory.Operator) == RenvenorLogCategory.Operator)
                .Do(InnerLog)
                .SubscribeWithErrorLog("Error while logging Operators into file.");
        }

        #endregion

        #region Private Methods

        private void InnerLog(IRenvenorLogEntry logEntry)
        {
            // A failed write is caught here and reported as an internal log exception, so the Do
            // step does not rethrow it and the subscription stays alive for later entries.
            try
            {
                _logger.Log(logEntry.GetCsvMessage());
            }
            catch (Exception)
            {
                Logging.Instance.LogInternalLogException(logEntry, "Error while trying to log Operator into file.");
            }
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Only clears the flag; the subscription returned earlier keeps running until its owner
        /// disposes it.
        /// </summary>
        public void Dispose()
        {
            this._isInitialized = false;
        }

        #endregion
    }
}
