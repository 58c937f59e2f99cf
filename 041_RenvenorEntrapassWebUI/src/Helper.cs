using System.Diagnostics;

namespace Renvenor.Entrapass.Web.UI
{
    public static class Helper
    {
        /// <summary>
        /// Opens the address in the system's browser.
        /// </summary>
        public static void OpenUrl(string url)
        {
            Process.Start(url);
        }
    }
}
