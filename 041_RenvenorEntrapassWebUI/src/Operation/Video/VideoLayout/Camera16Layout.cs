/*
 * Arranges sixteen camera views as a two-by-two set of four-camera views, stacked as two rows of
 * two. The panels are built once in the constructor. InitializeControls splits ViewModelList into
 * four groups and places their widgets, and PopulateLayout runs that split again before populating
 * each group, so the children always reflect the current ViewModelList.
 */
using System.Collections.Generic;
using System.Linq;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Operation.Video.VideoLayout
{
    public class Camera16Layout: AbstractCameraLayout
    {
        private Camera4Layout firstQuadrant;
        private Camera4Layout secondQuadrant;
        private Camera4Layout thirdQuadrant;
        private Camera4Layout fourthQuadrant;

        private NStackPanel mainPanel;
        private NStackPanel firstRow;
        private NStackPanel secondRow;

        /// <summary>
        /// The row panels must exist before InitializeControls adds to them, which is why the calls
        /// run in this order.
        /// </summary>
        public Camera16Layout(IList<VideoCameraViewModel> viewModel) :base(viewModel)
        {
            this.InitializeComponents();
            this.InitializeControls();
        }

        public override NWidget GetWidget()
        {
            return mainPanel;
        }
        
        protected override void InitializeControls()
        {
            // The sixteen indexes are read as a four-by-four grid in rows of four (0-3, 4-7, 8-11,
            // 12-15), and each group is one two-by-two corner: top-left 0, 1, 4, 5; top-right 2,
            // 3, 6, 7; bottom-left 8, 9, 12, 13; bottom-right 10, 11, 14, 15. The list needs at
            // least 16 items.
            var firstQuadViewModel = new List<VideoCameraViewModel>() { ViewModelList[0], ViewModelList[1], ViewModelList[4], ViewModelList[5] };
            var secondQuadViewModel = new List<VideoCameraViewModel>() { ViewModelList[2], ViewModelList[3], ViewModelList[6], ViewModelList[7] };
            var thirdQuadViewModel = new List<VideoCameraViewModel>() { ViewModelList[8], ViewModelList[9], ViewModelList[12], ViewModelList[13] };
            var fourthQuadViewModel = new List<VideoCameraViewModel>() { ViewModelList[10], ViewModelList[11], ViewModelList[14], ViewModelList[15]};
            this.firstQuadrant = this.CreateControl(() => new Camera4Layout(firstQuadViewModel));
            this.secondQuadrant = this.CreateControl(() => new Camera4Layout(secondQuadViewModel));
            this.thirdQuadrant = this.CreateControl(() => new Camera4Layout(thirdQuadViewModel));
            this.fourthQuadrant = this.CreateControl(() => new Camera4Layout(fourthQuadViewModel));
            
            // Clearing the rows matters here because PopulateLayout calls this method again, and
            // without it each refresh would add four more widgets.
            this.firstRow.RemoveAllChildren();
            this.secondRow.RemoveAllChildren();
            this.firstRow.Add(firstQuadrant.GetWidget());
            this.firstRow.Add(secondQuadrant.GetWidget());
            this.secondRow.Add(thirdQuadrant.GetWidget());
            this.secondRow.Add(fourthQuadrant.GetWidget());
        }

        public override void PopulateLayout()
        {
            // Rebuilding first discards the children made in the constructor and picks up any
            // ViewModelList that has been replaced through its public setter since then.
            InitializeControls();
            this.firstQuadrant.PopulateLayout();
            this.secondQuadrant.PopulateLayout();
            this.thirdQuadrant.PopulateLayout();
            this.fourthQuadrant.PopulateLayout();
        }

        private void InitializeComponents()
        {
            this.firstRow = new NStackPanel()
            {
                Direction = ENHVDirection.Right,
                HorizontalPlacement = ENHorizontalPlacement.Fill,
                VerticalPlacement = ENVerticalPlacement.Fill,
                FillMode = ENStackFillMode.Last,
                UniformWidths = ENUniformSize.Max,
                UniformHeights = ENUniformSize.Max,
            };
            this.secondRow = new NStackPanel()
            {
                Direction = ENHVDirection.Right,
                HorizontalPlacement = ENHorizontalPlacement.Fill,
                VerticalPlacement = ENVerticalPlacement.Fill,
                FillMode = ENStackFillMode.Last,
                UniformWidths = ENUniformSize.Max,
                UniformHeights = ENUniformSize.Max
            };
            this.mainPanel = new NStackPanel()
            {
                Direction = ENHVDirection.Bottom,
                HorizontalPlacement = ENHorizontalPlacement.Fill,
                VerticalPlacement = ENVerticalPlacement.Fill,
                FillMode = ENStackFillMode.Last,
                UniformWidths = ENUniformSize.Max,
                UniformHeights = ENUniformSize.Max
            };

            // The outer panel stacks firstRow above secondRow.
            mainPanel.Add(firstRow);
            mainPanel.Add(secondRow);
        }
    }
}
