using System;
using System.Windows.Forms;

namespace Renvenor.Entrapass.Web.UI.Host
{
    /// <summary>
    /// The Web UI program: one window holding the Web UI's widgets.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (var form = new MainForm())
            {
                Application.Run(form);
            }
        }
    }
}
