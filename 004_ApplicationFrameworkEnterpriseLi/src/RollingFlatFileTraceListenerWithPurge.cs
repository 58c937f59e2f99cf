/*
 * Extends the Enterprise Library rolling flat file listener so rolled-over log files are moved
 * into an archives subfolder. Each TraceData call records the name of the open file, lets the base
 * class write and roll by size, then moves every file in the log folder whose extensionless name
 * contains that name and is longer.
 */
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace ApplicationFramework.EnterpriseLibrary
{
    public class RollingFlatFileTraceListenerWithPurge : RollingFlatFileTraceListener
    {
        private readonly IFileLoggingConfigurationService _fileLoggingConfigurationService;

        private string _baseFileName = string.Empty;

        /// <summary>
        /// Rolling is by size only; size limit and timestamp format come from the configuration
        /// service.
        /// </summary>
        public RollingFlatFileTraceListenerWithPurge(string fileName, IFileLoggingConfigurationService fileLoggingConfigurationService, string header = "----------------------------------------", string footer = "----------------------------------------",
            ILogFormatter formatter = null, RollFileExistsBehavior rollFileExistsBehavior = RollFileExistsBehavior.Overwrite) : base(fileName, header, footer, formatter, fileLoggingConfigurationService.MaxFileSizeInKbs, fileLoggingConfigurationService.TimestampFormat, rollFileExistsBehavior, RollInterval.None, 0)
        {
            _fileLoggingConfigurationService = fileLoggingConfigurationService;
        }

        public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, object data)
        {
            // Read before the base write, so it names the active file, e.g. app for app.log, even
            // if this write makes the base class roll.
            _baseFileName = GetBaseFileNameCreatedWithoutExtension();
            base.TraceData(eventCache, source, eventType, id, data);
            PurgeFiles();
        }

        private string GetBaseFileNameCreatedWithoutExtension()
        {
            // Reads the real path from the base class writer, which is expected to be a
            // StreamWriter over a FileStream; the cast throws otherwise.
            return Path.GetFileName(((FileStream)((StreamWriter)Writer).BaseStream).Name).Replace(_fileLoggingConfigurationService.FileExtension, "");
        }

        private IEnumerable<KeyValuePair<string, string>> GetDirectoryFileNamesWithoutExtensionAndTheirPath()
        {
            // Top-level files only, so archived files are not rescanned.
            var fileNamesAndPaths = Directory.GetFiles(_fileLoggingConfigurationService.FileLogPath)
                .Select(path => new KeyValuePair<string, string>(Path.GetFileName(path).Replace(_fileLoggingConfigurationService.FileExtension, ""), path));

            return fileNamesAndPaths;
        }

        private void PurgeFiles()
        {
            var filesNamesAndPaths = GetDirectoryFileNamesWithoutExtensionAndTheirPath();
            MoveFilesIfNeeded(filesNamesAndPaths);
        }

        private void MoveFilesIfNeeded(IEnumerable<KeyValuePair<string, string>> filesNamesAndPaths)
        {
            string archivesFolderPath;
            string fileDestinationPath;
            foreach (var fileNameAndPath in filesNamesAndPaths)
            {
                if (IsSplittedFileFromBaseFile(fileNameAndPath.Key))
                {
                    archivesFolderPath = Path.Combine(_fileLoggingConfigurationService.FileLogPath, _fileLoggingConfigurationService.ArchivesFolderName);

                    if (!Directory.Exists(archivesFolderPath))
                    {
                        Directory.CreateDirectory(archivesFolderPath);
                    }

                    // The base name part of the file name is replaced by a fixed prefix in the
                    // archived name.
                    fileDestinationPath = Path.Combine(archivesFolderPath, fileNameAndPath.Key.Replace(_baseFileName, "EntraPass-LDAP") + _fileLoggingConfigurationService.FileExtension);

                    // If that archive already exists the source is left where it is and checked
                    // again on the next write.
                    if (!File.Exists(fileDestinationPath))
                    {
                        // The destination file name has the base name replaced. Copy then delete,
                        // so a failed copy leaves the source.
                        File.Copy(fileNameAndPath.Value, fileDestinationPath);
                        File.Delete(fileNameAndPath.Value);
                    }
                }
            }
        }

        private bool IsSplittedFileFromBaseFile(string fileName)
        {
            // Contains rather than a prefix test: with base app, both app-1 and old-app qualify,
            // and app itself does not.
            return fileName.Contains(_baseFileName) && fileName.Length > _baseFileName.Length;
        }
    }
}
