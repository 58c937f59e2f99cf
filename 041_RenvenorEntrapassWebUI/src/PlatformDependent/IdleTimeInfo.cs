/*
 * Plain settable holder for a last-input timestamp, an idle span and an uptime count in
 * milliseconds.
 */
using System;

namespace Renvenor.Entrapass.Web.UI.PlatformDependent
{
    public class IdleTimeInfo
    {
        public DateTime LastInputTime { get; set; }

        public TimeSpan IdleTime { get; set; }

        public Int32 SystemUptimeMilliseconds { get; set; }
    }
}
