/*
 * Writes diagnostic text to a daily log file when the application configuration turns logging on.
 * Settings are read once in the static constructor. WriteLog and WriteObjectPropertiesLog then
 * filter messages by level, and both hand the text to LogWrite, which appends it to a log.txt
 * under a folder named for today. LoggingEnabled can run a one-time check, armed by
 * isLoggingValidation, that permanently switches logging off once the log folder holds too many
 * day folders or too much data.
 */
using System;
using System.Configuration;
using System.IO;
using System.Text;

namespace Renvenor.Entrapass.Ldap.ActiveDirectoryService
{
    public static class JLogger
    {
        /// <summary>
        /// Master switch read by every write path; LoggingEnabled can set it back to false at run
        /// time.
        /// </summary>
        private static bool isLoggingEnabled = false;
        /// <summary>
        /// Minimum LoggerType value written; the default -1 lets every level through.
        /// </summary>
        private static int LoggerLevel = -1;
        public static string fullPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Pelreria");
        private static readonly object myObj = new object();
        public static bool isLoggingValidation = false;
        /// <summary>
        /// Values rise from DEBUG_DATA (0) to INFO (4), so a higher LoggerLevel drops the
        /// lower-valued debug levels.
        /// </summary>
        public enum LoggerType
        {
            DEBUG_DATA = 0,
            DEBUG_NODATA = 1,
            ERROR,
            WARNING,
            INFO,
        }
        static JLogger()
        {
            // If one conversion throws, the settings after it are skipped and keep their defaults;
            // a missing key gives false or 0 rather than throwing.
            try
            {
                isLoggingEnabled = Convert.ToBoolean(ConfigurationManager.AppSettings["AdvanceLogger"]);
                fullPath = ConfigurationManager.AppSettings["LDAP_Advance_Log_Path"];
                LoggerLevel = Convert.ToInt32(ConfigurationManager.AppSettings["AdvanceLoggerLEVEL"]);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Recursively sums file lengths in bytes; any access error makes the whole call report 0,
        /// which lets the size check pass.
        /// </summary>
        private static long folderSize(DirectoryInfo folder)
        {
            try
            {
                long totalSize = 0;

                foreach (FileInfo file in folder.GetFiles())
                {
                    totalSize += file.Length;
                }

                foreach (DirectoryInfo subFolder in folder.GetDirectories())
                {
                    totalSize += folderSize(subFolder);
                }
                return totalSize;
            }
            catch (Exception ex)
            {
                JLogger.WriteLog("Getting size of folder :" + ex.ToString(),JLogger.LoggerType.INFO);
                return 0;
            }
        }

        /// <summary>
        /// Returns the current switch, but when isLoggingValidation is set it first runs a single
        /// size and age check and clears the flag, so the check happens once per arming.
        /// </summary>
        public static bool LoggingEnabled()
        {
            try
            {
                if (!isLoggingEnabled)
                {
                    return false;
                }

                if (isLoggingValidation)
                {
                    bool result = true;

                    isLoggingValidation = false;
                    int dayThreshold = 4;
                    DirectoryInfo loggingFolder = new DirectoryInfo(GetRegPath());
                    // Dividing by 1024 gives kilobytes, matching the threshold below.
                    long _folderSize = folderSize(loggingFolder) / 1024;
                    // 3145728 KB is 3 × 1024 × 1024 KB, that is 3 GB.
                    long _folderSizeThreshold = 3145728;

                    // Written while isLoggingEnabled is still true, so this summary reaches the
                    // file even if logging is about to stop.
                    WriteLog("Advance Logger : - FolderSize "+_folderSize+" in kb and Day Count "+ loggingFolder.GetDirectories().Length, JLogger.LoggerType.INFO);
                    // Each subfolder is one day's ddMMyyyy folder, so four or more logged days, or
                    // 3 GB of data, turns logging off.
                    if (loggingFolder.GetDirectories().Length >= dayThreshold || _folderSize >= _folderSizeThreshold)
                    {
                        result = false;
                        JLogger.WriteLog("Advance Logger Stoped.", JLogger.LoggerType.INFO);
                    }
                    isLoggingEnabled = result;
                    return result;
                }
                return true;
            }
            catch (Exception)
            {

            }
            return false;
        }

        public static void WriteLog(string msg, LoggerType LoggingLevel,bool isLogWithNoTime = false)
        {
            // Serialises file appends across threads; the lock is re-entrant, so nested calls on
            // the same thread do not block.
            lock (myObj)
            {
                try
                {
                    // Example: with AdvanceLoggerLEVEL set to 2, ERROR (2), WARNING (3) and INFO
                    // (4) are written, while both DEBUG levels (0 and 1) are dropped.
                    if (isLoggingEnabled && LoggerLevel <= Convert.ToInt32(LoggingLevel))
                    {
                        LogWrite(msg, isLogWithNoTime);
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Dumps the public properties of a string, int, long, bool or DateTime type, including
        /// their nullable forms, one per line with no timestamp. It goes through LoggingEnabled, so
        /// it can trigger the pending size check.
        /// </summary>
        public static void WriteObjectPropertiesLog(object obj,LoggerType LoggingLevel)
        {
            lock (myObj)
            {
                try
                {
                    if (LoggingEnabled())
                    {
                        if (LoggerLevel <= Convert.ToInt32(LoggingLevel))
                        {
                            if (obj != null)
                            {
                                StringBuilder logStringBuilder = new StringBuilder();
                                foreach (var prop in obj.GetType().GetProperties())
                                {
                                    // A property whose getter throws is skipped, so the rest of
                                    // the object is still logged.
                                    try
                                    {
                                        var getter = prop.GetGetMethod();
                                        var propertyType = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;

                                        if (propertyType == typeof(string)
                                            || propertyType == typeof(int)
                                            || propertyType == typeof(long)
                                            || propertyType == typeof(bool)
                                            || propertyType == typeof(DateTime))
                                        {
                                            if (prop.GetValue(obj) != null)
                                            {
                                                logStringBuilder.AppendLine("\t\t\t\t\t" + ": " + prop.Name + " : " + prop.GetValue(obj).ToString());
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {

                                    }
                                }
                                JLogger.LogWrite(logStringBuilder.ToString(),true);
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // This error text bypasses the enabled and level checks and is always
                    // attempted.
                    JLogger.LogWrite("Error in WriteObjectPropertiesLog :" + ex.ToString(),false);
                }
            }
        }

        private static string GetLoggingPath()
        {
            // Folder name is today's date as two-digit day, two-digit month and four-digit year.
            return Path.Combine(GetRegPath(), DateTime.Today.ToString("ddMMyyyy"));
        }

        private static string GetRegPath()
        {
            return fullPath;
        }

        /// <summary>
        /// Creates the day folder on first use and opens, appends to and closes log.txt on every
        /// message; failures are swallowed silently.
        /// </summary>
        private static void LogWrite(string logMessage, bool isLogWithNoTime = false)
        {
            try
            {
                string path = string.Empty;
                path = GetLoggingPath();
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                using (StreamWriter w = File.AppendText(path + "\\log.txt"))
                {
                    if (isLogWithNoTime)
                    {
                        LogWithNoTime(logMessage, w);
                    }
                    else
                    {
                        Log(logMessage, w);
                    }

                }
            }
            catch (Exception)
            {

            }
        }

        private static void Log(string logMessage, TextWriter txtWriter)
        {
            try
            {
                // Timestamp uses DateTime.Now in the current culture's default format.
                txtWriter.WriteLine("{0} : {1}", DateTime.Now.ToString(),logMessage);
            }
            catch (Exception)
            {

            }
        }

        private static void LogWithNoTime(string logMessage, TextWriter txtWriter)
        {
            try
            {
                txtWriter.WriteLine("{0}", logMessage);
            }
            catch (Exception)
            {

            }
        }
    }
}
