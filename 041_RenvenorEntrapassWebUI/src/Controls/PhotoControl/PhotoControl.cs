/*
 * Shows the view model's image in a fixed-size picture box inside a stack panel, and disables the
 * panel whenever the view model's Enabled is false. InitializeComponents builds the widgets, the
 * constructor then binds them one way, and GetWidget hands the panel to the host.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Controls.PhotoControl
{
    /// <summary>
    /// A picture box showing its view model's image; the place holder shows while there is none.
    /// </summary>
    public class PhotoControl : ControlBase
    {
        /// <summary>
        /// Kept so that callers can reach the view model through ViewModel after construction.
        /// </summary>
        private readonly PhotoControlViewModel viewModel;
        private NStackPanel mainPanel;
        private NImageBox pictureBox;

        public PhotoControl(PhotoControlViewModel viewModel)
        {
            this.viewModel = viewModel;
            InitializeComponents();
            // Both bindings are one way, so the control never writes to the view model; they are
            // set after InitializeComponents because they target its widgets.
            this.Binding(viewModel, m => m.Image).On(pictureBox, b => b.Image).OneWay();
            this.Binding(viewModel, m => m.Enabled).On(mainPanel, p => p.Enabled).OneWay();
        }

        public PhotoControlViewModel ViewModel => viewModel;

        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        private void InitializeComponents()
        {
            mainPanel = new NStackPanel { UserClass = ThemeClasses.PhotoControl.MainPanel };
            // The 120 by 150 preferred size keeps the box the same size with or without an image.
            pictureBox = new NImageBox { UserClass = ThemeClasses.PhotoControl.PicturePanel, PreferredSize = new NSize(120, 150) };
            mainPanel.Add(pictureBox);
        }
    }
}
