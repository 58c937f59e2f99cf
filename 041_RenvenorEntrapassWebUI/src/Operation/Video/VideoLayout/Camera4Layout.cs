/*
 * Shows four camera views as a two-by-two grid. InitializeComponents builds a left-to-right outer
 * stack holding two top-to-bottom stacks, so the first and second view models form the left column
 * and the third and fourth form the right column. InitializeControls then creates one
 * Camera1Layout per view model and places their widgets, and PopulateLayout forwards to each
 * child.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Video.VideoLayout
{
    using Nevron.Nov.Layout;
    using Nevron.Nov.UI;
    using System.Collections.Generic;

    public class Camera4Layout : AbstractCameraLayout
    {
        private Camera1Layout camera1;
        private Camera1Layout camera2;
        private Camera1Layout camera3;
        private Camera1Layout camera4;

        private NStackPanel mainPanel;
        private NStackPanel firstRow;
        private NStackPanel secondRow;

        /// <summary>
        /// InitializeComponents must run first, because InitializeControls adds widgets into
        /// firstRow and secondRow, which are null until then.
        /// </summary>
        public Camera4Layout(IList<VideoCameraViewModel> viewModelList) : base(viewModelList)
        {
            this.InitializeComponents();
            this.InitializeControls();
        }

        public override NWidget GetWidget() => this.mainPanel;

        protected override void InitializeControls()
        {
            // Reads indices 0 to 3, so the list given to the constructor needs at least four
            // entries.
            this.camera1 = this.CreateControl(() => new Camera1Layout(this.ViewModelList[0]));
            this.camera2 = this.CreateControl(() => new Camera1Layout(this.ViewModelList[1]));
            this.camera3 = this.CreateControl(() => new Camera1Layout(this.ViewModelList[2]));
            this.camera4 = this.CreateControl(() => new Camera1Layout(this.ViewModelList[3]));

            // Clearing first means a second call replaces the four widgets instead of appending
            // four more.
            this.firstRow.RemoveAllChildren();
            this.secondRow.RemoveAllChildren();

            this.firstRow.Add(this.camera1.GetWidget());
            this.firstRow.Add(this.camera2.GetWidget());
            this.secondRow.Add(this.camera3.GetWidget());
            this.secondRow.Add(this.camera4.GetWidget());   
        }

        public override void PopulateLayout()
        {
            this.camera1.PopulateLayout();
            this.camera2.PopulateLayout();
            this.camera3.PopulateLayout();
            this.camera4.PopulateLayout();
        }

        private void InitializeComponents()
        {
            // Equal fill with Max uniform widths gives both inner stacks the same share of the
            // width.
            this.mainPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                FillMode = ENStackFillMode.Equal,
                UniformWidths = ENUniformSize.Max,
            };

            // Despite the name, TopToBottom makes this a column: camera1 sits above camera2.
            this.firstRow = new NStackPanel()
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Fill,
                VerticalPlacement = ENVerticalPlacement.Fill,
                FillMode = ENStackFillMode.Equal,
                UniformWidths = ENUniformSize.Max,
                UniformHeights = ENUniformSize.Max,
            };

            this.secondRow = new NStackPanel()
            {
                Direction = ENHVDirection.TopToBottom,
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
