/*
 * Holds the process-wide logging service behind the static Instance property. The constructor
 * stores it, so Instance stays null until a Logging object is built, and the most recently built
 * one wins.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ApplicationFramework.Entity;
using ApplicationFramework.Extensions;
using ApplicationFramework.Services;

namespace ApplicationFramework.Logging
{
    public class Logging : IInitializable, IDisposable
    {
        private static ILoggingService _loggingService;

        private bool _isInitialized;

        public Logging(ILoggingService loggingService) 
        {
            _loggingService = loggingService;
        }

        /// <summary>
        /// Only sets a flag; a second call without Dispose in between throws.
        /// </summary>
        void IInitializable.Initialize()
        {
            if (_isInitialized)
                throw new InvalidOperationException("LdapSynchronizer is already initialized.");

            _isInitialized = true;
        }

        Task IInitializable.InitializeAsync(CancellationToken ct)
        {
            throw new NotSupportedException();
        }

        IDisposable IInitializable.InitializeSubscription()
        {
            throw new NotSupportedException();
        }

        bool IInitializable.IsInitialized
        {
            get { return _isInitialized; }
        }

        public static ILoggingService Instance
        {
            get { return _loggingService; }
        }

        /// <summary>
        /// Clears the flag but leaves Instance set.
        /// </summary>
        public void Dispose()
        {
            _isInitialized = false;
        }
    }
}
