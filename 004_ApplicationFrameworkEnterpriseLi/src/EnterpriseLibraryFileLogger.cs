/*
 * Wraps the Enterprise Library static Logger behind ILogger. Initialize must run once before Log:
 * it builds the configuration, creates a LogWriter and installs it as the process-wide writer that
 * Log then writes through. Dispose clears the flag and disposes that shared writer, after which
 * Initialize can run again; the asynchronous and subscription initializers are unsupported.
 */
using ApplicationFramework.EnterpriseLibrary.Extensions;
using ApplicationFramework.Services;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ApplicationFramework.EnterpriseLibrary
{ 
    public class EnterpriseLibraryFileLogger : ILogger, IInitializable, IDisposable
    {
        #region Fields

        private readonly IFileLoggingConfigurationService _fileLoggingConfigurationService;
        private bool _isInitialized;

        #endregion

        #region Constructor

        public EnterpriseLibraryFileLogger(IFileLoggingConfigurationService fileLoggingConfigurationService)
        {
            _fileLoggingConfigurationService = fileLoggingConfigurationService;
        }

        #endregion

        #region Methods

        public void Log(string message)
        {
            // Goes through the shared writer installed by Initialize, so it depends on Initialize
            // having run first.
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(message); // this static api is obselete, but it's only wrapper for logWriter.write() path.
        }

        #endregion

        #region IInitializable

        public void Initialize()
        {
            // The guard stops a second call from building another writer and installing it over
            // the first.
            if (_isInitialized)
            {
                throw new InvalidOperationException(
                    $"SystemInfoStateService is already initialized."
                );
            }
  
            var loggingConfiguration = EnterpriseLibraryConfigurationBuilder.BuildConfiguration(_fileLoggingConfigurationService);
            var logWriter = new LogWriter(loggingConfiguration);
            // false lets SetLogWriter replace an already set writer instead of throwing.
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.SetLogWriter(logWriter , false); // this obselete static api is only wrapper of logWriter.write() path.
 
            // Set only after the writer is installed, so a failure while building leaves the
            // logger uninitialized and retryable.
            _isInitialized = true;
        }

        public Task InitializeAsync(CancellationToken ct)
        {
            throw new NotSupportedException();
        }
        public IDisposable InitializeSubscription()
        {
            throw new NotSupportedException();
        }

        public bool IsInitialized => _isInitialized;
        #endregion

        #region IDisposable
        public void Dispose()
        {
            _isInitialized = false;
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Writer.Dispose(); // this static api is only wrapper for writer.Dispose() path.
        }
        #endregion
    }
}
