/*
 * Keeps one process-wide log file in static state. Init opens a writer, WriteLog appends
 * timestamped lines while it is open, and Close flushes and releases it. Calls before Init or
 * after Close are ignored without error. The parameterless Init appends to a per-run file under
 * the user's Personal folder, while Init(path) overwrites a file the caller chooses.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Renvenor.Entrapass.WebDeploy.Business.Helpers
{
    public class LogHelper
    {
        private static bool _isOpened;
        private static StreamWriter writer;
        private static string DIRECTORY = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "RenvenorLogs");
        /// <summary>
        /// Computed once when the type is first used; the new Guid gives each process its own file,
        /// even on the same day.
        /// </summary>
        private static string PATH = DIRECTORY + "\\RenvenorDeploy - " + DateTime.Now.ToString("yyyyMMdd") + " - " + Guid.NewGuid() + ".log";


        public static string CurrentLogDirectory
        {
            get { return DIRECTORY; }
        }

        public static string CurrentLogPath
        {
            get { return string.IsNullOrEmpty(PATH) ? string.Empty : PATH; }
        }

        public static string CurrentLogFileName
        {
            get
            {
                // Strips the folder prefix, leaving "RenvenorDeploy - <day> - <guid>.log"; after
                // Init(path) with a file elsewhere, the prefix is absent and the full path comes
                // back.
                return PATH.Replace(DIRECTORY + "\\", "");
            }
        }

        public static void Init()
        {
            if (_isOpened)
            {
                return;
            }

            if (!Directory.Exists(DIRECTORY))
            {
                Directory.CreateDirectory(DIRECTORY);
            }

            writer = new StreamWriter(PATH, true, Encoding.UTF8);
            _isOpened = true;
        }

        public static void Init(string path)
        {
            // Stored before the open check, so when a writer is already open only the reported
            // path changes and lines still go to the earlier file.
            PATH = path;
            if (_isOpened)
            {
                return;
            }

            writer = new StreamWriter(PATH, false, Encoding.UTF8);
            _isOpened = true;
        }

        public static void Close()
        {
            if (!_isOpened)
            {
                return;
            }

            writer.Flush();
            writer.Close();
            _isOpened = false;
        }

        public static void WriteLog(string info, params object[] values)
        {
            if (!_isOpened)
            {
                return;
            }

            // With no values, info is written verbatim, so braces in it are not read as format
            // items; the flush puts each line on disk at once.
            writer.WriteLine($"{DateTime.Now.ToString(CultureInfo.InvariantCulture)}\t{(values.Length == 0 ? info : string.Format(info, values))}");

            writer.Flush();
        }
    }
}
