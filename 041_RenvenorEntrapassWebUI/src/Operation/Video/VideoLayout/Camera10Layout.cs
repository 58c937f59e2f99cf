/*
 * Arranges ten camera views in two rows stacked vertically, and each row holds a single-camera
 * view followed by a four-camera view. The constructor first builds the empty panels, then creates
 * the child layouts from ViewModelList and places their widgets. GetWidget returns the outer
 * panel, and PopulateLayout passes the call on to each child.
 */
using System.Collections.Generic;
using System.Linq;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Operation.Video.VideoLayout
{
    public class Camera10Layout : AbstractCameraLayout
    {
        private Camera1Layout firstQuadrant;
        private Camera1Layout thirdQuadrant;
        private Camera4Layout secondQuadrant;
        private Camera4Layout fourthQuadrant;
        private NStackPanel mainPanel;
        private NStackPanel firstRow;
        private NStackPanel secondRow;

        /// <summary>
        /// InitializeComponents must run before InitializeControls, because InitializeControls adds
        /// widgets to firstRow and secondRow and would find them null otherwise.
        /// </summary>
        public Camera10Layout(IList<VideoCameraViewModel> cameraViewModelList) :base(cameraViewModelList)
        {
            this.InitializeComponents();
            this.InitializeControls();
        }

        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        public override void PopulateLayout()
        {
            firstQuadrant.PopulateLayout();
            thirdQuadrant.PopulateLayout();
            secondQuadrant.PopulateLayout();
            fourthQuadrant.PopulateLayout();
        }

        /// <summary>
        /// Cameras map by index: 0 goes top-left, 1 bottom-left, 2 to 5 top-right and 6 to 9
        /// bottom-right. ElementAt(1) needs at least two items, while Skip and Take just hand over
        /// fewer items when the list is short.
        /// </summary>
        protected override void InitializeControls()
        {
            this.firstQuadrant = this.CreateControl(() => new Camera1Layout(ViewModelList.First() ));
            this.thirdQuadrant = this.CreateControl(() => new Camera1Layout(ViewModelList.ElementAt(1) ));
            this.secondQuadrant = this.CreateControl(() => new Camera4Layout(ViewModelList.Skip(2).Take(4).ToList()));
            this.fourthQuadrant = this.CreateControl(() => new Camera4Layout(ViewModelList.Skip(6).Take(4).ToList()));

            // Clearing the rows first means a repeated call replaces the old widgets instead of
            // appending more.
            this.firstRow.RemoveAllChildren();
            this.secondRow.RemoveAllChildren();

            // Within each row, the order of the Add calls sets the left-to-right position, so the
            // single view ends up to the left of the four-camera view.
            this.firstRow.Add(firstQuadrant.GetWidget());
            this.secondRow.Add(thirdQuadrant.GetWidget());
            this.firstRow.Add(secondQuadrant.GetWidget());
            this.secondRow.Add(fourthQuadrant.GetWidget());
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
            // The outer panel stacks the two rows downward, while the row panels stack their
            // children to the right.
            this.mainPanel = new NStackPanel()
            {
                Direction = ENHVDirection.Bottom,
                HorizontalPlacement = ENHorizontalPlacement.Fill,
                VerticalPlacement = ENVerticalPlacement.Fill,
                FillMode = ENStackFillMode.Last,
                UniformWidths = ENUniformSize.Max,
                UniformHeights = ENUniformSize.Max
            };

            mainPanel.Add(firstRow);
            mainPanel.Add(secondRow);
        }
    }
}
