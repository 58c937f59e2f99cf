/*
 * Docks eight camera views around one large view. The first fills the center of an NDockPanel, the
 * next three go into a panel docked on the right, and the last four go into a panel docked at the
 * bottom. Formulas in InitializeComponents fix the right panel at a quarter of the parent's width
 * and the bottom panel at a quarter of its height. InitializeControls builds and places the
 * children once, and PopulateLayout only repopulates them, leaving the panel contents as placed.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Video.VideoLayout
{
    using System.Collections.Generic;
    using System.Linq;
    using Nevron.Nov.Layout;
    using Nevron.Nov.UI;

    public class Camera8Layout : AbstractCameraLayout
    {
        /// <summary>
        /// In placement order, index 0 is the center view, 1 to 3 go in the right panel, and 4 to 7
        /// go in the bottom panel.
        /// </summary>
        List<Camera1Layout> layoutList;

        private NDockPanel mainPanel;
        private NStackPanel rightPanel;
        private NStackPanel bottomPanel;

        public Camera8Layout(IList<VideoCameraViewModel> viewModel) : base(viewModel)
        {
            this.InitializeComponents();
            this.InitializeControls();
        }

        public override NWidget GetWidget() => this.mainPanel;

        protected override void InitializeControls()
        {
            this.layoutList = new List<Camera1Layout>();

            // Reads the view model list up to index 7, so at least eight entries are required.
            for (int i = 0; i < 8; i++)
                this.layoutList.Add(this.CreateControl(() => new Camera1Layout(this.ViewModelList[i])));

            // mainPanel already holds bottomPanel and rightPanel from InitializeComponents;
            // clearing it avoids adding them twice when they are re-docked below.
            this.mainPanel.RemoveAllChildren();
            this.rightPanel.RemoveAllChildren();
            this.bottomPanel.RemoveAllChildren();

            this.mainPanel.Add(this.layoutList[0].GetWidget(), ENDockArea.Center);

            this.rightPanel.Add(this.layoutList[1].GetWidget());
            this.rightPanel.Add(this.layoutList[2].GetWidget());
            this.rightPanel.Add(this.layoutList[3].GetWidget());

            this.bottomPanel.Add(this.layoutList[4].GetWidget());
            this.bottomPanel.Add(this.layoutList[5].GetWidget());
            this.bottomPanel.Add(this.layoutList[6].GetWidget());
            this.bottomPanel.Add(this.layoutList[7].GetWidget());

            this.mainPanel.Add(this.bottomPanel, ENDockArea.Bottom);
            this.mainPanel.Add(this.rightPanel, ENDockArea.Right);
        }

        public override void PopulateLayout()
        {
            this.layoutList.ForEach(l => l.PopulateLayout());

        }

        private void InitializeComponents()
        {
            this.mainPanel = new NDockPanel()
            {
                HorizontalPlacement = ENHorizontalPlacement.Fill,
                VerticalPlacement = ENVerticalPlacement.Fill,
            };

            this.rightPanel = new NStackPanel()
            {
                HorizontalPlacement = ENHorizontalPlacement.Fill,
                VerticalPlacement = ENVerticalPlacement.Fill,
                FillMode = ENStackFillMode.Equal,
                UniformWidths = ENUniformSize.Max,
                UniformHeights = ENUniformSize.Max,
            };

            this.bottomPanel = new NStackPanel()
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Fill,
                VerticalPlacement = ENVerticalPlacement.Fill,
                FillMode = ENStackFillMode.Equal,
                UniformWidths = ENUniformSize.Max,
                UniformHeights = ENUniformSize.Max,
            };

            // Equal Min and Max formulas fix the width: an 800-pixel-wide parent gives a 200-pixel
            // right panel.
            this.rightPanel.SetFx("MinWidth", "$Parent.Width/4");
            this.rightPanel.SetFx("MaxWidth", "$Parent.Width/4");

            // Likewise, a 600-pixel-tall parent gives a 150-pixel bottom strip holding four views.
            this.bottomPanel.SetFx("MinHeight", "$Parent.Height/4");
            this.bottomPanel.SetFx("MaxHeight", "$Parent.Height/4");

            //Adding controls to the box
            this.mainPanel.Add(this.bottomPanel, ENDockArea.Bottom);
            this.mainPanel.Add(this.rightPanel, ENDockArea.Right);
        }
    }
}
