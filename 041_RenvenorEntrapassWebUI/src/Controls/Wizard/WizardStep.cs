/*
 * Holds one wizard page: a header widget used for the step-bar caption, a content widget, an
 * optional Next caption and a flag that locks navigation.
 */
namespace Renvenor.Entrapass.Web.UI.Controls.Wizard
{
    using Nevron.Nov.UI;

    public class WizardStep
    {

        /// <summary>
        /// Leaves Widget null; WizardControl reads Widget.Visibility, so set Widget before adding
        /// this step.
        /// </summary>
        public WizardStep(object header)
        {
            this.Header = NWidget.FromObject(header);
        }

        public WizardStep(object header, object widget)
        {
            this.Header = NWidget.FromObject(header);
            this.Widget = NWidget.FromObject(widget);
        }

        public WizardStep(object header, object widget, bool isProcessingPage)
        {
            this.Header = NWidget.FromObject(header);
            this.Widget = NWidget.FromObject(widget);
            this.IsProcessingPage = isProcessingPage;
        }
        public NWidget Header { get; set; }

        public NWidget Widget { get; set; }

        public string NextText { get; set; }

        public bool IsProcessingPage { get; set; }

    }
}
