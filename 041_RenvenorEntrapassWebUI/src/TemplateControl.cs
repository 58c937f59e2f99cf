using Nevron.Nov.Dom;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI
{
    /// <summary>
    /// Represents a control based on template.
    /// </summary>
    public class TemplateControl : ControlBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateControl"/> class.
        /// </summary>
        public TemplateControl()
        {
            // InitializeComponent is empty, so this adds nothing beyond what ControlBase builds.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the control components.
        /// </summary>
        private void InitializeComponent()
        {
            
        }

        private readonly NStackPanel mainPanel = new NStackPanel();

        public override NWidget GetWidget()
        {
            return mainPanel;
        }
    }
}
