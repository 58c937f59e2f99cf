using System.Windows.Forms;
using Renvenor.Entrapass.Web.UI.PlatformDependent;

namespace Renvenor.Entrapass.Web.UI.Host.PlatformDependent
{
    public class ThreadManager : IThreadManager
    {
        private readonly Control control;

        public ThreadManager(Control control)
        {
            this.control = control;
        }

        /// <summary>
        /// True when the caller is not on the main window's thread and must go through it.
        /// </summary>
        public bool CallUIThread() => control.InvokeRequired;
    }
}
