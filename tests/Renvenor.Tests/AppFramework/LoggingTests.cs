/*
 * Drives the application framework's logging end to end. The first test wires Logging, two named
 * loggers and a watcher for each into a Unity container and initializes them into one
 * CompositeDisposable. It then logs through the static Logging.Instance and checks the developer
 * text file, the size-limited rolling file and its archive folder. The second test builds the
 * service and a watcher by hand over a logger that always throws, to check how a failing logger is
 * reported. Each test gets its own temporary folder, created in the constructor and deleted with
 * its contents on Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;
using ApplicationFramework;
using ApplicationFramework.EnterpriseLibrary;
using ApplicationFramework.Entity;
using ApplicationFramework.Extensions;
using ApplicationFramework.Logging;
using ApplicationFramework.Models;
using ApplicationFramework.Services;
using Unity;
using Unity.Injection;
using Unity.Lifetime;
using Xunit;

namespace Renvenor.Tests.AppFramework
{
    public class LoggingTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID per test instance keeps runs from sharing or deleting each other's files.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "af-logging-" + Guid.NewGuid().ToString("N"));

        public LoggingTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public async Task LoggedEntryReachesDeveloperFileAndRollingFileWhoseOldFilesAreArchived()
        {
            var devLogPath = Path.Combine(_folder, "ServiceDevLogs.txt");
            var fileConfig = new FileLoggingConfiguration(_folder);
            // Registered and started as the LDAP service's bootstrapper does; the rolling file
            // logger gets a generic watcher of its own.
            var container = new UnityContainer();
            container.RegisterType<ILoggingService, EmptyLoggingService>(new ContainerControlledLifetimeManager());
            container.RegisterType<Logging>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IFileLoggingConfigurationService>(fileConfig);
            // Both loggers are container-controlled singletons, so each watcher's factory resolves
            // the same instance that Initialize<ILogger> starts; the developer logger's file path
            // is its only constructor argument.
            container.RegisterType<ILogger, DevelopperFileLogger>("DevelopperFileLogger", new ContainerControlledLifetimeManager(), new InjectionConstructor(devLogPath));
            container.RegisterType<ILogger, EnterpriseLibraryFileLogger>("EnterpriseLibraryLogger", new ContainerControlledLifetimeManager());
            // The foreach variable is fresh on each pass, so each factory lambda resolves the
            // logger of its own name rather than the last one.
            foreach (var name in new[] { "DevelopperFileLogger", "EnterpriseLibraryLogger" })
                container.RegisterType<IGenericLoggingWatcher>(name, new ContainerControlledLifetimeManager(),
                    new InjectionFactory(c => new GenericLoggingWatcher(c.Resolve<ILoggingService>(), c.Resolve<ILogger>(name))));

            var subscriptions = new CompositeDisposable();
            // Logging is initialized before anything is logged, since the entries below go through
            // Logging.Instance, and each logger is started ahead of its watcher.
            await container.Initialize<Logging>(subscriptions);
            await container.Initialize<ILogger>("DevelopperFileLogger", subscriptions);
            await container.Initialize<IGenericLoggingWatcher>("DevelopperFileLogger", subscriptions);
            await container.Initialize<ILogger>("EnterpriseLibraryLogger", subscriptions);
            await container.Initialize<IGenericLoggingWatcher>("EnterpriseLibraryLogger", subscriptions);

            Logging.Instance.LogInformation(ApplicationFrameworkLogCategory.LdapSynchronization, "first entry {0}", 1);
            // Each line is well over 100 bytes, so the 1 KB file rolls over several times.
            for (var i = 0; i < 30; i++)
                Logging.Instance.LogWarning(ApplicationFrameworkLogCategory.LdapSynchronizer, "filler entry {0}", i);
            Logging.Instance.LogException(ApplicationFrameworkLogCategory.ApplicationError, new InvalidOperationException("boom"), "last entry");
            // Every subscription is ended before the files are read back.
            subscriptions.Dispose();

            var devLog = File.ReadAllText(devLogPath);
            Assert.Contains("[Information][LdapSynchronization]", devLog);
            Assert.Contains("first entry 1", devLog);
            Assert.Contains("System.InvalidOperationException: boom", devLog);

            var activeFile = Path.Combine(_folder, fileConfig.FileName + fileConfig.FileExtension);
            Assert.Contains("System.InvalidOperationException: boom", File.ReadAllText(activeFile));
            // Only the active file and the developer log stay in the folder: rolled-over files are
            // moved out, not left beside them.
            Assert.Equal(new[] { activeFile, devLogPath }.OrderBy(p => p), Directory.GetFiles(_folder).OrderBy(p => p));

            var archives = Directory.GetFiles(Path.Combine(_folder, "ARCHIVES"));
            Assert.NotEmpty(archives);
            // Archived names all begin with the configured FileName up to its first digit; the
            // first entry, written before any rollover, must sit in one of them.
            Assert.All(archives, a => Assert.StartsWith("EntraPass-LDAP.2", Path.GetFileName(a)));
            Assert.Contains(archives, a => File.ReadAllText(a).Contains("first entry 1"));
        }

        [Fact]
        public void LoggerFailureIsReportedOnceWithoutReportingTheReport()
        {
            var loggingService = new LoggingService();
            // The Logging object is built and discarded: the test relies only on its construction
            // over this service.
            new Logging(loggingService);
            var logger = new FailingLogger();
            // Held as IInitializable to reach InitializeSubscription; disposing its result at the
            // end of the using block ends the watching.
            IInitializable watcher = new GenericLoggingWatcher(loggingService, logger);
            using (watcher.InitializeSubscription())
            {
                loggingService.LogInformation(ApplicationFrameworkLogCategory.None, "entry");
            }

            // FailingLogger throws on every call, so it records the entry, then one error report,
            // whose own failure must not cause a third report.
            Assert.Equal(2, logger.Messages.Count);
            Assert.Contains("entry", logger.Messages[0]);
            Assert.Contains("[Error] - ", logger.Messages[1]);
        }

        private class FailingLogger : ILogger
        {
            /// <summary>
            /// Each message is recorded before the throw, so failed calls still show in the count.
            /// </summary>
            public readonly List<string> Messages = new List<string>();

            public void Log(string message)
            {
                Messages.Add(message);
                throw new IOException("disk full");
            }
        }

        private class FileLoggingConfiguration : IFileLoggingConfigurationService
        {
            public FileLoggingConfiguration(string folder)
            {
                FileLogPath = folder;
            }

            public string FileLogPath { get; private set; }
            public string ArchivesFolderName => "ARCHIVES";
            public string FileName => "EntraPass-LDAP.20240102_13-05-09-123";
            public string FileExtension => ".csv";
            public string TimestampFormat => "yyyyMMdd_HH-mm-ss-fffffff";
            public int MaxFileSizeInKbs => 1;
            /// <summary>
            /// Reported as already initialized, with no-op initialize and dispose members, so the
            /// configuration needs no set-up of its own.
            /// </summary>
            public bool IsInitialized => true;
            public void Initialize() { }
            public Task InitializeAsync(CancellationToken ct) => Task.CompletedTask;
            public IDisposable InitializeSubscription() => System.Reactive.Disposables.Disposable.Empty;
            public void Dispose() { }
        }
    }
}
