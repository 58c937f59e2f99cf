/*
 * Arranges six camera views around one large view with an NDockPanel. The first child fills the
 * center, the next two go into a panel docked on the right, and the last three go into a panel
 * docked at the bottom. Formulas set in InitializeComponents pin the right panel to a third of the
 * parent's width and the bottom panel to a third of its height. InitializeControls creates the
 * children and places them, and PopulateLayout repopulates every child and then rebuilds the same
 * arrangement.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Video.VideoLayout
{
    using System.Collections.Generic;
    using System.Linq;
    using Nevron.Nov.Layout;
    using Nevron.Nov.UI;

    public class Camera6Layout : AbstractCameraLayout
    {
        /// <summary>
        /// Holds the six single-camera layouts in placement order: index 0 is the center, 1 and 2
        /// go in the right panel, and 3 to 5 go in the bottom panel.
        /// </summary>
        List<Camera1Layout> layoutList;

        private NDockPanel mainPanel;
        private NStackPanel rightPanel;
        private NStackPanel bottomPanel;

        public Camera6Layout(IList<VideoCameraViewModel> viewModel) : base(viewModel)
        {
            this.InitializeComponents();
            this.InitializeControls();
        }

        public override NWidget GetWidget() => this.mainPanel;

        protected override void InitializeControls()
        {
            this.layoutList = new List<Camera1Layout>();

            // The list passed to the constructor is read up to index 5, so it needs at least six
            // view models.
            for (int i = 0; i < 6; i++)
                this.layoutList.Add(this.CreateControl(() => new Camera1Layout(this.ViewModelList[i])));

            // mainPanel already holds bottomPanel and rightPanel from InitializeComponents;
            // clearing it first keeps them from being added twice when they are re-docked below.
            this.mainPanel.RemoveAllChildren();
            this.rightPanel.RemoveAllChildren();
            this.bottomPanel.RemoveAllChildren();

            this.mainPanel.Add(this.layoutList[0].GetWidget(), ENDockArea.Center);

            this.rightPanel.Add(this.layoutList[1].GetWidget());
            this.rightPanel.Add(this.layoutList[2].GetWidget());

            this.bottomPanel.Add(this.layoutList[3].GetWidget());
            this.bottomPanel.Add(this.layoutList[4].GetWidget());
            this.bottomPanel.Add(this.layoutList[5].GetWidget());   

            this.mainPanel.Add(this.bottomPanel, ENDockArea.Bottom);
            this.mainPanel.Add(this.rightPanel, ENDockArea.Right);
        }

        public override void PopulateLayout()
        {
            this.layoutList.ForEach(l => l.PopulateLayout());

            // After each child repopulates, the panels are emptied and refilled from each child's
            // current GetWidget, using the same slots as InitializeControls.
            this.mainPanel.RemoveAllChildren();
            this.rightPanel.RemoveAllChildren();
            this.bottomPanel.RemoveAllChildren();

            this.mainPanel.Add(this.layoutList[0].GetWidget(), ENDockArea.Center);

            this.rightPanel.Add(this.layoutList[1].GetWidget());
            this.rightPanel.Add(this.layoutList[2].GetWidget());

            this.bottomPanel.Add(this.layoutList[3].GetWidget());
            this.bottomPanel.Add(this.layoutList[4].GetWidget());
            this.bottomPanel.Add(this.layoutList[5].GetWidget());

            this.mainPanel.Add(this.bottomPanel, ENDockArea.Bottom);
            this.mainPanel.Add(this.rightPanel, ENDockArea.Right);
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

            // Setting MinWidth and MaxWidth to the same formula fixes the width: for a
            // 900-pixel-wide parent the right panel is 300 pixels.
            this.rightPanel.SetFx("MinWidth", "$Parent.Width/3");
            this.rightPanel.SetFx("MaxWidth", "$Parent.Width/3");

            //Adding controls to the box
            this.mainPanel.Add(this.bottomPanel, ENDockArea.Bottom);
            this.mainPanel.Add(this.rightPanel, ENDockArea.Right);

            // The same approach applies vertically: a 600-pixel-tall parent gives a 200-pixel
            // bottom strip.
            this.bottomPanel.SetFx("MinHeight", "$Parent.Height/3");
            this.bottomPanel.SetFx("MaxHeight", "$Parent.Height/3");
        }
    }
}
