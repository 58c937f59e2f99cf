/*
 * Shows seven camera views as a two-by-two grid whose last cell is itself a four-view grid. The
 * outer stack runs left to right over two top-to-bottom stacks, so the first and second views form
 * the left column, and the third view sits above the nested Camera4Layout in the right column.
 * PopulateLayout forwards to the three single-camera layouts and to the nested grid, which
 * forwards to its own four.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Video.VideoLayout
{
    using System.Collections.Generic;
    using System.Linq;
    using Nevron.Nov.Layout;
    using Nevron.Nov.UI;

    public class Camera7Layout : AbstractCameraLayout
    {
        private Camera1Layout firstQuadrant;
        private Camera1Layout secondQuadrant;
        private Camera1Layout thirdQuadrant;
        private Camera4Layout fourthQuadrant;

        private NStackPanel mainPanel;
        private NStackPanel firstRow;
        private NStackPanel secondRow;

        public Camera7Layout(IList<VideoCameraViewModel> viewModel) : base(viewModel)
        {
            this.InitializeComponents();
            this.InitializeControls();
        }

        public override NWidget GetWidget() => this.mainPanel;

        protected override void InitializeControls()
        {
            // First() on an empty list throws InvalidOperationException, and index 2 needs three
            // entries; the nested grid below needs four more.
            this.firstQuadrant = this.CreateControl(() => new Camera1Layout(this.ViewModelList.First()));
            this.secondQuadrant = this.CreateControl(() => new Camera1Layout(this.ViewModelList[1]));
            this.thirdQuadrant = this.CreateControl(() => new Camera1Layout(this.ViewModelList[2]));
            // Skip(3).Take(4) passes the entries at indices 3 to 6. With seven view models that is
            // exactly four, and Camera4Layout reads indices 0 to 3 of the new list, so fewer than
            // seven entries leave it short.
            this.fourthQuadrant = this.CreateControl(() => new Camera4Layout(this.ViewModelList.Skip(3).Take(4).ToList()));

            // Clearing both columns lets a repeated call replace the four widgets rather than add
            // more.
            this.firstRow.RemoveAllChildren();
            this.secondRow.RemoveAllChildren();

            this.firstRow.Add(this.firstQuadrant.GetWidget());
            this.firstRow.Add(this.secondQuadrant.GetWidget());
            this.secondRow.Add(this.thirdQuadrant.GetWidget());
            this.secondRow.Add(this.fourthQuadrant.GetWidget());
        }

        public override void PopulateLayout()
        {
            this.firstQuadrant.PopulateLayout();
            this.secondQuadrant.PopulateLayout();
            this.thirdQuadrant.PopulateLayout();
            this.fourthQuadrant.PopulateLayout();
        }

        private void InitializeComponents()
        {
            this.firstRow = new NStackPanel()
            {
                Direction = ENHVDirection.TopToBottom,
                FillMode = ENStackFillMode.Equal,
                UniformWidths = ENUniformSize.Max,
                UniformHeights = ENUniformSize.Max,
            };

            this.secondRow = new NStackPanel()
            {
                Direction = ENHVDirection.TopToBottom,
                FillMode = ENStackFillMode.Equal,
                UniformWidths = ENUniformSize.Max,
                UniformHeights = ENUniformSize.Max,
            };

            this.mainPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Fill,
                VerticalPlacement = ENVerticalPlacement.Fill,
                FillMode = ENStackFillMode.Equal,
                UniformWidths = ENUniformSize.Max,
                UniformHeights = ENUniformSize.Max,
            };

            this.mainPanel.Add(this.firstRow);
            this.mainPanel.Add(this.secondRow);
        }
    }
}
