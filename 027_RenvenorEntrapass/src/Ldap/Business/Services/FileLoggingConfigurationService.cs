/*
 * Prepares file logging for the LDAP synchronizer. On asynchronous initialization it gets the
 * system type from the system info state and looks up the matching log folder in the registry. It
 * then creates that folder if needed, moves every existing .csv file into an ARCHIVES subfolder
 * and builds a new timestamped file name. The path, file name and size limit stay unset until that
 * initialization finishes, so readers must wait for InitializeAsync; the other two initialization
 * entry points throw NotSupportedException.
 */
using ApplicationFramework;
using ApplicationFramework.Entity;
using ApplicationFramework.Extensions;
using ApplicationFramework.Logging;
using ApplicationFramework.Services;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Ldap.Business.Interfaces;

namespace Renvenor.Entrapass.Ldap.Business.Services
{
    public class FileLoggingConfigurationService : IFileLoggingConfigurationService
    {
        private const string BaseFileName = "EntraPass-LDAP";
        private readonly string _archivesFolderName;
        private readonly string _fileExtension;
        private readonly string _timestampFormat;
        private readonly IStateService<Renvenor.Entrapass.Entities.EntrapassSystemInfo> _serverInfoService;
        private readonly IRegistryService _registryService;
        private string _fileLogPath;
        private string _fileName;
        /// <summary>
        /// Set to 10000 during initialization and read as kilobytes; it is zero before that.
        /// </summary>
        private int _maxFileSizeInKbs;
        private bool _isInitialized;

        public FileLoggingConfigurationService(IStateService<Renvenor.Entrapass.Entities.EntrapassSystemInfo> serverInfoService, IRegistryService registryService)
        {
            _serverInfoService = serverInfoService;
            _registryService = registryService;
            _archivesFolderName = "ARCHIVES";
            _timestampFormat = "yyyyMMdd_HH-mm-ss-fff";
            _fileExtension = ".csv";
        }

        public string FileLogPath
        {
            get { return _fileLogPath; }
        }

        public string ArchivesFolderName
        {
            get { return _archivesFolderName; }
        }

        public string FileName
        {
            get { return _fileName; }
        }

        public string FileExtension
        {
            get { return _fileExtension; }
        }

        public string TimestampFormat
        {
            get { return _timestampFormat; }
        }

        public int MaxFileSizeInKbs
        {
            get { return _maxFileSizeInKbs; }
        } // 10 MBs

        void IInitializable.Initialize()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The flag is set before the asynchronous work starts, so a second call throws even while
        /// the first is still running; Dispose clears the flag and allows initialization again.
        /// </summary>
        Task IInitializable.InitializeAsync(CancellationToken ct)
        {
            if (_isInitialized)
            {
                throw new InvalidOperationException("FileLoggingConfigurationService is already initialized.");
            }
            _isInitialized = true;

            return InternalInit(ct);
        }

        IDisposable IInitializable.InitializeSubscription()
        {
            throw new NotSupportedException();
        }

        bool IInitializable.IsInitialized
        {
            get { return _isInitialized; }
        }

        public void Dispose()
        {
            _isInitialized = false;
        }

        private async Task InternalInit(CancellationToken ct)
        {
            var serverInfo = await _serverInfoService.GetState(ct);
            _fileLogPath = _registryService.GetLogFolderPath(serverInfo.SystemType);
            // A null folder from the registry stops initialization with an exception, after a
            // warning that names the system type.
            if (_fileLogPath == null)
            {
                Logging.Instance.LogWarning(ApplicationFrameworkLogCategory.LdapSynchronizer, "The log folder path does not exist for system type {0}", serverInfo.SystemType);
                throw new ArgumentNullException("The folder path does not exist");
            }

            Logging.Instance.LogInformation(ApplicationFrameworkLogCategory.LdapSynchronizer, "EntraPass log path set to: {0}", _fileLogPath);

            _maxFileSizeInKbs = 10000;
            // Create log folder
            if (!Directory.Exists(_fileLogPath))
            {
                Directory.CreateDirectory(_fileLogPath);
            }

            // Move all previous log files to the archives folder
            var files = Directory.GetFiles(_fileLogPath);
            if (files.Safe().Any())
            {
                foreach (var file in files)
                {
                    var fileInfo = new FileInfo(file);
                    // The comparison is an exact, case-sensitive string match, so only files
                    // ending in lowercase .csv are archived.
                    if (fileInfo.Extension == _fileExtension)
                    {
                        var archiveFolderPath = Path.Combine(_fileLogPath, _archivesFolderName);
                        if (!Directory.Exists(archiveFolderPath))
                        {
                            Directory.CreateDirectory(archiveFolderPath);
                        }
                        // File.Move throws if a file with the same name already exists in
                        // ARCHIVES, and that exception ends initialization.
                        File.Move(file, Path.Combine(archiveFolderPath, fileInfo.Name));
                    }
                }
            }
            // Build the file name
            _fileName = string.Format("{0}.{1}", BaseFileName, DateTime.Now.ToString(_timestampFormat));
        }
    }
}
