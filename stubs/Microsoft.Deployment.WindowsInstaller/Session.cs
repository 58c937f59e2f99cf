// Stand-in for Windows Installer's managed custom-action API (Microsoft.Deployment.WindowsInstaller, WiX DTF):
// a session that holds the installer properties, hands out CustomActionData and logs to a file.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Deployment.WindowsInstaller
{
    public enum ActionResult
    {
        Success,
        Failure
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CustomActionAttribute : Attribute
    {
    }

    public class Session
    {
        private readonly Dictionary<string, string> properties = new Dictionary<string, string>();
        private readonly string logPath;

        public Session(string logPath)
        {
            this.logPath = logPath;
        }

        public string this[string property]
        {
            get { return properties.TryGetValue(property, out var value) ? value : string.Empty; }
            set { properties[property] = value; }
        }

        /// <summary>
        /// The deferred action's data, read from the CustomActionData property as "key=value;key=value".
        /// </summary>
        public CustomActionData CustomActionData => new CustomActionData(this["CustomActionData"]);

        /// <summary>
        /// This stub appends each message as a line to the file given to the constructor, while
        /// Windows Installer's Session.Log writes to the installation's log.
        /// </summary>
        public void Log(string msg)
        {
            File.AppendAllText(logPath, msg + Environment.NewLine);
        }

        public void Log(string format, params object[] args)
        {
            Log(string.Format(format, args));
        }
    }

    public class CustomActionData
    {
        private readonly Dictionary<string, string> data = new Dictionary<string, string>();

        public CustomActionData(string keyValueList)
        {
            foreach (var pair in (keyValueList ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var separator = pair.IndexOf('=');
                if (separator > 0)
                {
                    data[pair.Substring(0, separator)] = pair.Substring(separator + 1);
                }
            }
        }

        public string this[string key] => data[key];
    }
}
