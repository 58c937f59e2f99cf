/*
 * Arranges nine single-camera layouts in a three-by-three grid. Each cell is bound to one entry of
 * the view-model list in row-major order. The constructor first creates the empty row panels and
 * the outer stack, then fills the rows with camera widgets. PopulateLayout passes the populate
 * request down to every cell, and GetWidget hands back the outer stack.
 */
using System.Collections.Generic;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Operation.Video.VideoLayout
{
    public class Camera9Layout : AbstractCameraLayout
    {
        private Camera1Layout camera11;
        private Camera1Layout camera12;
        private Camera1Layout camera13;
        private Camera1Layout camera21;
        private Camera1Layout camera22;
        private Camera1Layout camera23;
        private Camera1Layout camera31;
        private Camera1Layout camera32;
        private Camera1Layout camera33;
        private NStackPanel mainPanel;
        private NStackPanel firstRowPanel;
        private NStackPanel secondRowPanel;
        private NStackPanel thirdRowPanel;

        /// <summary>
        /// The order matters. InitializeControls calls RemoveAllChildren and Add on the row panels,
        /// so running it before InitializeComponents would dereference null panels.
        /// </summary>
        public Camera9Layout(IList<VideoCameraViewModel> viewModel) : base(viewModel)
        {
            InitializeComponents();
            InitializeControls();
        }

        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        /// <summary>
        /// Has no grid-level work of its own. Each of the nine cells populates itself from its own
        /// view model.
        /// </summary>
        public override void PopulateLayout()
        {
            camera11.PopulateLayout();
            camera12.PopulateLayout();
            camera13.PopulateLayout();
            camera21.PopulateLayout();
            camera22.PopulateLayout();
            camera23.PopulateLayout();
            camera31.PopulateLayout();
            camera32.PopulateLayout();
            camera33.PopulateLayout();
        }

        /// <summary>
        /// Clearing the rows first lets this override run again without stacking a second set of
        /// nine widgets onto the existing rows. The list must hold at least nine entries, or the
        /// indexer throws on the first missing index. Entries past index 8 are ignored.
        /// </summary>
        protected override void InitializeControls()
        {
            firstRowPanel.RemoveAllChildren();
            secondRowPanel.RemoveAllChildren();
            thirdRowPanel.RemoveAllChildren();

            // A cell named cameraRC takes index (R−1)×3 + (C−1). For example, camera23 uses
            // (2−1)×3 + (3−1) = 5.
            camera11 = CreateControl(() => new Camera1Layout(ViewModelList[0]));
            camera12 = CreateControl(() => new Camera1Layout(ViewModelList[1]));
            camera13 = CreateControl(() => new Camera1Layout(ViewModelList[2]));
            camera21 = CreateControl(() => new Camera1Layout(ViewModelList[3]));
            camera22 = CreateControl(() => new Camera1Layout(ViewModelList[4]));
            camera23 = CreateControl(() => new Camera1Layout(ViewModelList[5]));
            camera31 = CreateControl(() => new Camera1Layout(ViewModelList[6]));
            camera32 = CreateControl(() => new Camera1Layout(ViewModelList[7]));
            camera33 = CreateControl(() => new Camera1Layout(ViewModelList[8]));

            // Each row receives its three cells left to right, matching the index order above.
            firstRowPanel.Add(camera11.GetWidget());
            firstRowPanel.Add(camera12.GetWidget());
            firstRowPanel.Add(camera13.GetWidget());
            secondRowPanel.Add(camera21.GetWidget());
            secondRowPanel.Add(camera22.GetWidget());
            secondRowPanel.Add(camera23.GetWidget());
            thirdRowPanel.Add(camera31.GetWidget());
            thirdRowPanel.Add(camera32.GetWidget());
            thirdRowPanel.Add(camera33.GetWidget());
        }

        private void InitializeComponents()
        {
            InitializeFirstRow();
            InitializeSecondRow();
            InitializeThirdRow();

            // Holds the three rows. Equal fill mode and uniform sizes set to Max keep the rows the
            // same size as the panel stretches.
            mainPanel = new NStackPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit,
                FillMode = ENStackFillMode.Equal,
                UniformWidths = ENUniformSize.Max,
                UniformHeights = ENUniformSize.Max
            };
            mainPanel.Add(firstRowPanel);
            mainPanel.Add(secondRowPanel);
            mainPanel.Add(thirdRowPanel);
        }

        private void InitializeFirstRow()
        {
            // The three row builders are identical apart from the field they assign. Each row lays
            // cells left to right with equal fill and uniform sizes, so all three cells share the
            // row evenly.
            firstRowPanel = new NStackPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit,
                FillMode = ENStackFillMode.Equal,
                Direction = ENHVDirection.LeftToRight,
                UniformWidths = ENUniformSize.Max,
                UniformHeights = ENUniformSize.Max
            };
        }

        private void InitializeSecondRow()
        {
            secondRowPanel = new NStackPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit,
                FillMode = ENStackFillMode.Equal,
                Direction = ENHVDirection.LeftToRight,
                UniformWidths = ENUniformSize.Max,
                UniformHeights = ENUniformSize.Max
            };
        }

        private void InitializeThirdRow()
        {
            thirdRowPanel = new NStackPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit,
                FillMode = ENStackFillMode.Equal,
                Direction = ENHVDirection.LeftToRight,
                UniformWidths = ENUniformSize.Max,
                UniformHeights = ENUniformSize.Max
            };
        }
    }
}
