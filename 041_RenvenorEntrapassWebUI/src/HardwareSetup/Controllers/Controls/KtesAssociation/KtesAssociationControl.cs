/*
 * Builds a horizontal form with two labelled combo boxes, one to pick a map and one to pick a
 * camera video view, for a KTES controller's association settings. The constructor creates the
 * widgets, but they stay empty until the first Resume. That call asks the view model to load maps
 * and cameras, fills each box, and preselects the entry matching the controller's stored Graphic
 * or VideoView. Only then are two-way bindings set, so later picks in either box flow into the
 * view model, which writes the chosen id back onto the controller model.
 */
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.KtesAssociation
{
    /// <summary>
    /// The Graphics And Maps association control
    /// </summary>
    public class KtesAssociationControl : ControlBase
    {
        #region Fields

        private readonly KtesAssociationViewModel viewModel;
        private bool dataLoaded;

        private CStackPanel mainLayoutPanel;
        private NStackPanel leftPanel;
        private NStackPanel rightPanel;

        private CH4Label mapTitleLabel;
        private NStackPanel mapContentPanel;
        private NLabel mapLabel;
        private CComboBox mapComboBox;
        private NPairBox mapPairBox;

        private CH4Label displayVideoTitleLabel;
        private NStackPanel displayVideoPanel;
        private NStackPanel displayVideoContentPanel;
        private NLabel displayVideoViewLabel;
        private CComboBox displayVideoViewComboBox;
        private NPairBox displayVideoViewPairBox;

        #endregion

        #region Public Constructors

        public KtesAssociationControl(KtesControllerViewModel model)
        {
            viewModel = new KtesAssociationViewModel(model);
            InitializeComponents();
        }

        #endregion

        #region Public Methods

        public override async void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);

            // Later resumes return here after the base call, so the lists are loaded and the boxes
            // filled only once per control.
            if (dataLoaded) return;

            // Set before the await so that a second Resume, arriving while loading is still
            // running, returns early instead of loading and filling the lists twice.
            dataLoaded = true;
            // The busy flag covers loading, filling and binding, and is cleared only once the
            // bindings are in place.
            View.IsBusy = true;
            await viewModel.SetAsync(CancellationToken);
            InitializeMapComboBox();
            InitializeDisplayVideoViewComboBox();
            // Bindings are set after filling, so they start from the item the fill preselected
            // rather than from an empty box.
            SetBindings();
            View.IsBusy = false;
        }

        private void SetBindings()
        {
            this.Binding(viewModel, m => m.MapSelectedItem)
                .On(mapComboBox, t => t.SelectedItem)
                .TwoWay();

            this.Binding(viewModel, m => m.CameraSeletedItem)
                .On(displayVideoViewComboBox, t => t.SelectedItem)
                .TwoWay();
        }

        /// <see cref="ControlBase.GetWidget"/>
        public override NWidget GetWidget()
        {
            return mainLayoutPanel;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds only the layout. Both pair boxes, the map first and the video view second, go
        /// into the same horizontal content panel, each with its label above its combo box.
        /// </summary>
        private void InitializeComponents()
        {
            mainLayoutPanel = new CStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                VerticalSpacing = 30,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                PreferredWidth = 600,
            };

            mapContentPanel = new NStackPanel
            {
                VerticalSpacing = 15,
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Left
            };

            mapLabel = new NLabel(SR.Map);
            mapComboBox = new CComboBox() { Hint = SR.ChooseMap, UserClass = "AssociationComboBox" };
            mapPairBox = new NPairBox(mapLabel, mapComboBox) { BoxesRelation = ENPairBoxRelation.Box1AboveBox2, UserClass = "AssociationPairBox" };
            mapContentPanel.Add(mapPairBox);

            displayVideoViewLabel = new NLabel(SR.CameraVideoView);
            displayVideoViewComboBox = new CComboBox() { Hint = SR.ChooseCameraVideoView, UserClass = "AssociationComboBox" };
            displayVideoViewPairBox = new NPairBox(displayVideoViewLabel, displayVideoViewComboBox) { BoxesRelation = ENPairBoxRelation.Box1AboveBox2, UserClass = "AssociationPairBox" };
            mapContentPanel.Add(displayVideoViewPairBox);

            mainLayoutPanel.Add(mapContentPanel);
        }

        /// <summary>
        /// Adds one item per loaded map, in the view model's order, tagged with the map's
        /// GraphicId. The item whose id equals the controller's Graphic is selected; with Graphic 5
        /// and maps with ids 3 and 5, the second item is selected. If no id matches, or Graphic has
        /// no value, nothing is selected.
        /// </summary>
        private void InitializeMapComboBox()
        {
            foreach (var map in viewModel.Maps)
            {
                var comboBoxTemp = new NComboBoxItem(map.Description) { Tag = map.GraphicId };
                mapComboBox.Items.Add(comboBoxTemp);
                if (map.GraphicId == viewModel.ControllerViewModel.KtesModel.Graphic)
                {
                    mapComboBox.SelectedItem = comboBoxTemp;
                    // Setting the view model property writes the same id back into Graphic, so the
                    // stored value is unchanged.
                    viewModel.MapSelectedItem = comboBoxTemp;
                }
            }
        }

        /// <summary>
        /// Uses the same pattern for cameras: each item's Tag is the camera Id, and the item
        /// matching VideoView is preselected in both the box and the view model.
        /// </summary>
        private void InitializeDisplayVideoViewComboBox()
        {
            foreach (var view in viewModel.DisplayVideoViews)
            {
                var comboBoxTemp = new NComboBoxItem(view.Description) { Tag = view.Id };
                displayVideoViewComboBox.Items.Add(comboBoxTemp);
                if (view.Id == viewModel.ControllerViewModel.KtesModel.VideoView)
                {
                    displayVideoViewComboBox.SelectedItem = comboBoxTemp;
                    viewModel.CameraSeletedItem = comboBoxTemp;
                }
            }
        }

        #endregion
    }
}
