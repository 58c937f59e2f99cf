/*
 * Builds a view with one empty stack panel as its content, handing that panel to ViewBase through
 * the GetContentWidget override.
 */
namespace Renvenor.Entrapass.Web.UI
{
    /// <inheritdoc />
    public class TemplateView : ViewBase
    {
        /// <inheritdoc />
        public TemplateView() : base(nameof(TemplateView))
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Created once per view, so every GetContentWidget call returns this same panel.
        /// </summary>
        private readonly Nevron.Nov.UI.NStackPanel mainPanel = new Nevron.Nov.UI.NStackPanel();

        protected override Nevron.Nov.UI.NWidget GetContentWidget()
        {
            return mainPanel;
        }
    }
}
