/*
 * Event arguments that carry a visibility value for a local output change. The parameterless
 * constructor leaves that value at its default.
 */
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Operation.Report
{
    public class LocalOutputChanged : System.EventArgs
    {
        public LocalOutputChanged()
        {

        }

        public LocalOutputChanged(ENVisibility visibility)
        {
            Visibility = visibility;
        }

        public ENVisibility Visibility { get; set; }
    }
}
