// Stand-in for Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners: a flat-file listener that
// writes formatted entries to a file and, once the file has reached the roll size, renames it with a
// timestamp and starts a new file under the original name.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners
{
    public enum RollFileExistsBehavior
    {
        Overwrite
    }

    public enum RollInterval
    {
        None
    }

    public class RollingFlatFileTraceListener : TextWriterTraceListener
    {
        private readonly string _fileName;
        private readonly string _header;
        private readonly string _footer;
        private readonly ILogFormatter _formatter;
        private readonly long _rollSizeInBytes;
        private readonly string _timeStampPattern;

        /// <summary>
        /// In this stub, rollFileExistsBehavior, rollInterval and maxArchivedFiles are ignored: it
        /// rolls by size only, replaces an archive of the same name and purges no old archives.
        /// Enterprise Library also rolls by interval, can number archives with Increment, and keeps
        /// at most maxArchivedFiles.
        /// </summary>
        public RollingFlatFileTraceListener(string fileName, string header, string footer, ILogFormatter formatter,
            int rollSizeKB, string timeStampPattern, RollFileExistsBehavior rollFileExistsBehavior, RollInterval rollInterval, int maxArchivedFiles)
            : base(OpenWriter(fileName))
        {
            _fileName = Path.GetFullPath(fileName);
            _header = header;
            _footer = footer;
            _formatter = formatter;
            _rollSizeInBytes = rollSizeKB * 1024L;
            _timeStampPattern = timeStampPattern;
        }

        private static StreamWriter OpenWriter(string fileName)
        {
            var stream = new FileStream(Path.GetFullPath(fileName), FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete);
            return new StreamWriter(stream, Encoding.UTF8) { AutoFlush = true };
        }

        public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, object data)
        {
            RollIfNeeded();
            var entry = data as LogEntry;
            if (_header != null)
                WriteLine(_header);
            WriteLine(entry != null && _formatter != null ? _formatter.Format(entry) : Convert.ToString(data));
            if (_footer != null)
                WriteLine(_footer);
            Flush();
        }

        private void RollIfNeeded()
        {
            if (_rollSizeInBytes <= 0 || ((StreamWriter)Writer).BaseStream.Length < _rollSizeInBytes)
                return;

            Writer.Close();
            var rolledFileName = Path.Combine(Path.GetDirectoryName(_fileName),
                Path.GetFileNameWithoutExtension(_fileName) + "." + DateTime.Now.ToString(_timeStampPattern) + Path.GetExtension(_fileName));
            if (File.Exists(rolledFileName))
                File.Delete(rolledFileName);
            File.Move(_fileName, rolledFileName);
            Writer = OpenWriter(_fileName);
        }
    }
}
