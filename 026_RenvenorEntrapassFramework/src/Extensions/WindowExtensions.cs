using System.Windows;

namespace Renvenor.Entrapass.Framework.Extensions
{
    public static class WindowExtensions
    {
        /// <summary>
        /// Puts the window in front of the other programs' windows (it stays there only until another is activated).
        /// </summary>
        public static void SetForegroundWindow(this Window window)
        {
            window.Topmost = true;
            window.Topmost = false;
        }
    }
}
