/*
 * Watches every message the application's message loop dispatches and records when the user last
 * typed or used the mouse in this program's windows. Idle time is then worked out from that moment
 * at each query. Registering in the constructor means tracking starts as soon as an instance
 * exists.
 */
using System;
using System.Windows.Forms;
using Renvenor.Entrapass.Web.UI.PlatformDependent;

namespace Renvenor.Entrapass.Web.UI.Host.PlatformDependent
{
    /// <summary>
    /// The input idle time as the program's own windows see it, and the mouse wheel setting.
    /// </summary>
    public class SystemSettings : ISystemSettings, IMessageFilter
    {
        /// <summary>
        /// Inclusive bounds of the keyboard and mouse message ranges that PreFilterMessage counts
        /// as user input.
        /// </summary>
        private const int FirstKeyMessage = 0x0100;
        private const int LastKeyMessage = 0x0109;
        private const int FirstMouseMessage = 0x0200;
        private const int LastMouseMessage = 0x020E;

        /// <summary>
        /// Starts at construction, so before any input the idle time counts from when the object
        /// was created.
        /// </summary>
        private DateTime lastInputTime = DateTime.Now;

        public SystemSettings()
        {
            // Message filters belong to the thread that adds them, so only that thread's message
            // loop feeds lastInputTime.
            Application.AddMessageFilter(this);
        }

        public IdleTimeInfo GetIdleTimeInfo()
        {
            // IdleTime is computed when this is called. SystemUptimeMilliseconds is
            // Environment.TickCount, the milliseconds since the system started.
            return new IdleTimeInfo
            {
                LastInputTime = lastInputTime,
                IdleTime = DateTime.Now - lastInputTime,
                SystemUptimeMilliseconds = Environment.TickCount
            };
        }

        public int GetWheelScrollLines() => SystemInformation.MouseWheelScrollLines;

        public bool PreFilterMessage(ref Message m)
        {
            if ((m.Msg >= FirstKeyMessage && m.Msg <= LastKeyMessage) || (m.Msg >= FirstMouseMessage && m.Msg <= LastMouseMessage))
            {
                lastInputTime = DateTime.Now;
            }

            // Returning false lets every message be dispatched normally; the filter only observes.
            return false;
        }
    }
}
