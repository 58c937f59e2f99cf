/*
 * Arranges thirteen camera views in two rows: the top row has a single-camera view followed by a
 * four-camera view, and the bottom row has two four-camera views. The panels are built first, then
 * the child layouts are created from ViewModelList and their widgets placed. GetWidget returns the
 * outer panel, and PopulateLayout passes the call on to the four children in turn.
 */
using System.Collections.Generic;
using System.Linq;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Operation.Video.VideoLayout
{
    public class Camera13Layout : AbstractCameraLayout
    {
        private Camera1Layout firstQuadrant;
        private Camera4Layout secondQuadrant;
        private Camera4Layout thirdQuadrant;
        private Camera4Layout fourthQuadrant;

        private NStackPanel mainPanel;
        private NStackPanel firstRow;
        private NStackPanel secondRow;

        /// <summary>
        /// InitializeComponents runs first so that the row panels exist when InitializeControls
        /// adds to them.
        /// </summary>
        public Camera13Layout(IList<VideoCameraViewModel> viewModel) :base(viewModel)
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
            // The eight bottom cameras, indices 5 to 12, are read as two lines of four (5-8 and
            // 9-12) and split down the middle: the left group takes 5, 6, 9, 10 and the right
            // group takes 7, 8, 11, 12. These indexes are read immediately, so the list needs at
            // least 13 items at this point.
            var secondRowFirstQuad = new List<VideoCameraViewModel>() { ViewModelList[5], ViewModelList[6], ViewModelList[9], ViewModelList[10] };
            var secondRowSecondQuad = new List<VideoCameraViewModel>() { ViewModelList[7], ViewModelList[8], ViewModelList[11], ViewModelList[12]};
            this.firstQuadrant = this.CreateControl(() => new Camera1Layout(ViewModelList.First()));
            // The top row's group takes indices 1 to 4 in list order, after index 0 goes to the
            // single view.
            this.secondQuadrant = this.CreateControl(() => new Camera4Layout(ViewModelList.Skip(1).Take(4).ToList())); 
            this.thirdQuadrant = this.CreateControl(() => new Camera4Layout(secondRowFirstQuad));
            this.fourthQuadrant = this.CreateControl(() => new Camera4Layout(secondRowSecondQuad));
            
            // Old widgets are removed first so that a repeated call replaces the row contents
            // instead of appending to them.
            this.firstRow.RemoveAllChildren();
            this.secondRow.RemoveAllChildren();
            this.firstRow.Add(firstQuadrant.GetWidget());
            this.firstRow.Add(secondQuadrant.GetWidget());
            this.secondRow.Add(thirdQuadrant.GetWidget());
            this.secondRow.Add(fourthQuadrant.GetWidget());
        }

        public override void PopulateLayout()
        {
            firstQuadrant.PopulateLayout();
            secondQuadrant.PopulateLayout();
            thirdQuadrant.PopulateLayout();
            fourthQuadrant.PopulateLayout();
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

            mainPanel.Add(firstRow);
            mainPanel.Add(secondRow);
        }
    }
}
