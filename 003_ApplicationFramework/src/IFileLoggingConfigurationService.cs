using System;

namespace ApplicationFramework
{
    /// <summary>
    /// Where and how the rolling log file is written.
    /// </summary>
    public interface IFileLoggingConfigurationService : IInitializable, IDisposable
    {
        string FileLogPath { get; }

        string ArchivesFolderName { get; }

        string FileName { get; }

        string FileExtension { get; }

        string TimestampFormat { get; }

        int MaxFileSizeInKbs { get; }
    }
}
