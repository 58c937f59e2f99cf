using System.Diagnostics;
using Renvenor.Entrapass.Framework.Helpers;

namespace Renvenor.Entrapass.Framework.Performance.Timing
{
    /// <summary>
    /// Times the program's run for the log; the program's exit disposes it, which writes how long
    /// the program ran.
    /// </summary>
    public static class ActionTimingHelper
    {
        private static readonly Stopwatch run = Stopwatch.StartNew();

        public static void Dispose()
        {
            if (!run.IsRunning)
                return;

            run.Stop();
            if (LogHelper.IsOpened)
                LogHelper.WriteLog("Application run : " + run.Elapsed);
        }
    }
}
