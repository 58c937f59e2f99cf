/*
 * Hosts two combo boxes for choosing a map and a camera video view for a door. It works through a
 * DoorAssociationViewModel that wraps the DoorViewModel it is given. The widget tree is built in
 * the constructor, but the option lists are fetched on the first Resume. The combo boxes are
 * filled and the bindings attached only after SetAsync completes. Each pick flows into the door
 * model's Graphic or VideoView through the view model's selected-item setters, and those values
 * drive each combo box's Restricted property one way through a converter.
 */
using System;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.Door;

namespace Renvenor.Entrapass.Web.UI.Controls.Door.Association
{
    public class DoorAssociationControl : ControlBase
    {
        #region Fields

        /// <summary>
        /// Edits the DoorModel reached through the DoorViewModel passed to the constructor, so
        /// selections change that object directly.
        /// </summary>
        private readonly DoorAssociationViewModel viewModel;
        private bool dataLoaded;
        private CStackPanel mainLayoutPanel;
        private NStackPanel mapContentPanel;
        private NLabel mapLabel;
        private CComboBox mapComboBox;
        private NPairBox mapPairBox;
        private NLabel displayVideoViewLabel;
        private CComboBox displayVideoViewComboBox;
        private NPairBox displayVideoViewPairBox;

        #endregion

        #region Constructors

        public DoorAssociationControl(DoorViewModel model)
        {
            viewModel = new DoorAssociationViewModel(model);
            InitializeComponents();
        }

        #endregion

        #region Methods

        /// <summary>
        /// async void: exceptions from loading are not observed by the caller, so a failed or
        /// cancelled load clears IsBusy and is tried again on the next resume.
        /// </summary>
        public override async void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);

            if (!dataLoaded)
            {
                // Set before the await, so a second Resume that arrives while the load is still
                // running skips the load instead of starting another one.
                dataLoaded = true;

                View.IsBusy = true; // Blocks the dialog
                try
                {
                    await viewModel.SetAsync(CancellationToken);
                }
                catch (Exception)
                {
                    // Loading failed or was cancelled; a later resume loads again.
                    dataLoaded = false;
                    View.IsBusy = false;
                    return;
                }
                // Items are added and the current choice is selected before SetBindings, so the
                // two-way bindings attach to combo boxes that already show the door's current
                // values.
                InitializeMapComboBox();
                InitializeDisplayVideoViewComboBox();
                SetBindings();
                View.IsBusy = false;
            }
        }

        private void SetBindings()
        {
            // Picking an item updates MapSelectedItem, whose setter writes the item's Tag into
            // DoorModel.Graphic.
            this.Binding<DoorAssociationViewModel, NComboBoxItem>(viewModel, m => m.MapSelectedItem)
                .On(mapComboBox, t => t.SelectedItem)
                .TwoWay();
            // One way from the model: ItemIdToRestrictedConverter turns the Graphic id into the
            // combo box's Restricted value.
            this.Binding<DoorAssociationViewModel, int?>(viewModel, m => m.DoorViewModel.DoorModel.Graphic)
                .On(mapComboBox, t => t.Restricted)
                .Converter(new ItemIdToRestrictedConverter())
                .OneWay();

            this.Binding<DoorAssociationViewModel, NComboBoxItem>(viewModel, m => m.DisplayVideoViewSelectedItem)
                .On(displayVideoViewComboBox, t => t.SelectedItem)
                .TwoWay();
            this.Binding<DoorAssociationViewModel, int?>(viewModel, m => m.DoorViewModel.DoorModel.VideoView)
                .On(displayVideoViewComboBox, t => t.Restricted)
                .Converter(new ItemIdToRestrictedConverter())
                .OneWay();
        }

        /// <summary>
        /// Returns the panel built in the constructor, so the widget exists before any data has
        /// been loaded.
        /// </summary>
        public override NWidget GetWidget()
        {
            return mainLayoutPanel;
        }

        private void InitializeComponents()
        {
            // The outer panel is 600 wide and holds only mapContentPanel, which contains both
            // labelled combo boxes.
            mainLayoutPanel = new CStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                VerticalSpacing = 30,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                PreferredWidth = 600
            };

            mapContentPanel = new NStackPanel
            {
                VerticalSpacing = 15,
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Left
            };

            mapLabel = new NLabel(SR.Map);
            mapComboBox = new CComboBox
            {
                Hint = SR.ChooseMap,
                UserClass = "AssociationComboBox"
            };
            // Puts the label above its combo box; the video view pair below uses the same layout
            // and style classes.
            mapPairBox = new NPairBox(mapLabel, mapComboBox)
            {
                BoxesRelation = ENPairBoxRelation.Box1AboveBox2,
                UserClass = "AssociationPairBox"
            };
            mapContentPanel.Add(mapPairBox);

            displayVideoViewLabel = new NLabel(SR.CameraVideoView);
            displayVideoViewComboBox = new CComboBox
            {
                Hint = SR.ChooseCameraVideoView,
                UserClass = "AssociationComboBox"
            };
            displayVideoViewPairBox = new NPairBox(displayVideoViewLabel, displayVideoViewComboBox)
            {
                BoxesRelation = ENPairBoxRelation.Box1AboveBox2,
                UserClass = "AssociationPairBox"
            };
            mapContentPanel.Add(displayVideoViewPairBox);

            mainLayoutPanel.Add(mapContentPanel);
        }

        private void InitializeMapComboBox()
        {
            // Tag carries the GraphicId that MapSelectedItem reads back as the id. If no map's
            // GraphicId equals the door's Graphic, nothing is selected and Graphic keeps its
            // value; for example, Graphic 12 with maps 3 and 12 selects the second item.
            foreach (var map in viewModel.Maps)
            {
                var item = new NComboBoxItem(map.Description);
                item.Tag = map.GraphicId;

                mapComboBox.Items.Add(item);

                if (map.GraphicId == viewModel.DoorViewModel.DoorModel.Graphic)
                {
                    mapComboBox.SelectedItem = item;
                    // Setting the view model as well writes the same GraphicId back to Graphic, so
                    // the model is unchanged and MapSelectedItem matches the combo box before the
                    // bindings exist.
                    viewModel.MapSelectedItem = item;
                }
            }
        }

        private void InitializeDisplayVideoViewComboBox()
        {
            // Works like the map list, but matches camera Id against DoorModel.VideoView; the Tag
            // holds the Id that DisplayVideoViewSelectedItem reads back.
            foreach (var camera in viewModel.DisplayVideoViews)
            {
                var item = new NComboBoxItem(camera.Description);
                item.Tag = camera.Id;

                displayVideoViewComboBox.Items.Add(item);

                if (camera.Id == viewModel.DoorViewModel.DoorModel.VideoView)
                {
                    displayVideoViewComboBox.SelectedItem = item;
                    viewModel.DisplayVideoViewSelectedItem = item;
                }
            }
        }

        #endregion

    }
}
