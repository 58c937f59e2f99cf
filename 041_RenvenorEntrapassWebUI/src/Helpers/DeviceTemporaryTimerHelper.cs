/*
 * Checks that a temporary timer duration falls within a fixed range of one second to just over
 * eighteen hours.
 */
using System;

namespace Renvenor.Entrapass.Web.UI.Helpers
{
    public static class DeviceTemporaryTimerHelper 
    {
        /// <summary>
        /// 18 h + 12 min + 15 s = 64,800 + 720 + 15 = 65,535 seconds.
        /// </summary>
        public static readonly TimeSpan MaxTimeTemporaryValue = TimeSpan.FromHours(18).Add(TimeSpan.FromMinutes(12)).Add(TimeSpan.FromSeconds(15));
        public static readonly TimeSpan MinTimeTemporaryValue = TimeSpan.FromSeconds(1);

        public static bool IsTemporaryTimerValid(TimeSpan value)
        {
            // Both bounds are inclusive, so exactly one second and exactly the maximum are both
            // valid.
            if (value < MinTimeTemporaryValue || value > MaxTimeTemporaryValue)
            {
                return false;
            }

            return true;
        }
    }
}
