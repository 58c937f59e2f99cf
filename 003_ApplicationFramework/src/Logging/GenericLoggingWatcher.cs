/*
 * Forwards every entry from the logging service's stream to an ILogger as formatted text. It
 * starts only through IInitializable.InitializeSubscription, and the caller owns the returned
 * subscription. Dispose merely clears the flag so the watcher can be started again.
 */
using System;
using System.Reactive.Linq;
using ApplicationFramework.Entity;
using ApplicationFramework.Extensions;
using ApplicationFramework.Services;

namespace ApplicationFramework.Logging
{
    public class GenericLoggingWatcher : IGenericLoggingWatcher, IInitializable, IDisposable
    {
        private readonly ILoggingService _loggingService;
        private readonly ILogger _logger;
        private bool _isInitialized;

        public GenericLoggingWatcher(ILoggingService loggingService, ILogger logger)
        {
            _loggingService = loggingService;
            _logger = logger;
        }

        void IInitializable.Initialize()
        {
            throw new NotSupportedException();
        }

        System.Threading.Tasks.Task IInitializable.InitializeAsync(System.Threading.CancellationToken ct)
        {
            throw new NotSupportedException();
        }

        IDisposable IInitializable.InitializeSubscription()
        {
            if (_isInitialized)
                throw new InvalidOperationException("GenericLoggingWatcher is already initialized.");

            // Set before subscribing; a second call throws until Dispose clears it.
            _isInitialized = true;

            return InnerInitializeSubscription();
        }

        bool IInitializable.IsInitialized
        {
            get { return _isInitialized; }
        }

        /// <summary>
        /// Public, so a direct call does not touch or check the initialized flag.
        /// </summary>
        public IDisposable InnerInitializeSubscription()
        {
            // forwards log message to logger
            return _loggingService.ObserveLogs()
                .Do(InnerLog)
                .SubscribeWithErrorLog(ApplicationFrameworkLogCategory.None,
                    "GenericLoggingWatcher logging error");
        }

        private void InnerLog(ILogEntry logEntry)
        {
            try
            {
                // An exception thrown inside Do would end the stream with an error, so logger
                // failures are caught here and the failed entry is reported through
                // LogInternalLogException instead.
                _logger.Log(logEntry.GetMessage());
            }
            catch (Exception)
            {
                Logging.Instance.LogInternalLogException(logEntry, "Error while trying to log into the Generic Logger.");
            }
        }

        public void Dispose()
        {
            _isInitialized = false;
        }
    }
}
