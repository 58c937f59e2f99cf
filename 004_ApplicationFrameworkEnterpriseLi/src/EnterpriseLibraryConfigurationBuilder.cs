/*
 * Builds the logging configuration for the file logger: one General source taking every level,
 * feeding an asynchronous rolling file listener whose path and limits come from the file logging
 * configuration service.
 */
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ApplicationFramework.EnterpriseLibrary
{
    static class EnterpriseLibraryConfigurationBuilder
    {
        internal static LoggingConfiguration BuildConfiguration(IFileLoggingConfigurationService fileLoggingConfigurationService)
        {
            var textFormatter = new Microsoft.Practices.EnterpriseLibrary.Logging.Formatters.TextFormatter("{message}");
            // For path C:\logs, name app and extension .log this gives C:\logs\app.log.
            var filePath = Path.Combine(fileLoggingConfigurationService.FileLogPath, fileLoggingConfigurationService.FileName + fileLoggingConfigurationService.FileExtension);

            // Null header and footer override the listener's dashed defaults, so with the
            // {message} formatter each entry is just its message text.
            var rollFFListener = new RollingFlatFileTraceListenerWithPurge(filePath, fileLoggingConfigurationService, header: null, footer: null, formatter: textFormatter);

            var loggingConfiguration = new LoggingConfiguration();

            loggingConfiguration
                .AddLogSource(name: "General", sourceLevel: System.Diagnostics.SourceLevels.All, autoFlush: true)
                .AddAsynchronousTraceListener(rollFFListener, bufferSize: 30000);

            loggingConfiguration.IsTracingEnabled = true;

            return loggingConfiguration;
        }
    }
}
