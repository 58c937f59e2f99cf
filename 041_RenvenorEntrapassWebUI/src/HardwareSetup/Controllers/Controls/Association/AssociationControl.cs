/*
 * Shows two combo boxes that pick a map and a camera video view for a controller, side by side in
 * one row. The layout is built in the constructor. Data is loaded once, on the first Resume,
 * through AssociationViewModel, and only then are the combo boxes filled and bound. Two-way
 * bindings send the chosen item to the view model, whose setters write the item's id into the
 * controller model. One-way bindings set each box's Restricted flag from the current id through
 * ItemIdToRestrictedConverter. A failed load clears the lists, so a later Resume can try again.
 */
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Threading;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.Association
{
    public class AssociationControl : ControlBase
    {
        /// <summary>
        /// Wraps the controller view model passed in, so selections made here change that shared
        /// controller model.
        /// </summary>
        private readonly AssociationViewModel viewModel;

        /// <summary>
        /// Guards against loading twice. It is set before the await, so a second Resume during a
        /// load does not start another one.
        /// </summary>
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

        public AssociationControl(ControllerViewModel model)
        {
            this.viewModel = new AssociationViewModel(model);
            this.InitializeComponents();
        }

        public override async void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);
            if (!this.dataLoaded)
            {
                // Set before awaiting, so a Resume that comes in mid-load sees the load as already
                // started.
                this.dataLoaded = true;
                this.View.IsBusy = true;
                try
                {
                    // SetAsync appends to the lists, which is why the failure path below clears
                    // them before a retry.
                    await this.viewModel.SetAsync(CancellationToken);
                }
                catch (Exception)
                {
                    // Allow the next Resume to try the load again from empty lists.
                    this.viewModel.Maps.Clear();
                    this.viewModel.DisplayVideoViews.Clear();
                    // Reset so the next Resume runs the whole load again instead of skipping it.
                    this.dataLoaded = false;
                    this.View.IsBusy = false;
                    return;
                }
                // The boxes are filled and preselected before SetBindings, so the two-way bindings
                // start from the item already chosen.
                this.InitializeMapComboBox();
                this.InitializeDisplayVideoViewComboBox();
                this.SetBindings();
                this.View.IsBusy = false;
            }
        }

        private void SetBindings()
        {
            this.Binding(this.viewModel, m => m.MapSelectedItem).On(this.mapComboBox, t => t.SelectedItem).TwoWay();
            // Restricted follows the controller's Graphic id through the converter, and changes
            // only from the model side.
            this.Binding(this.viewModel, m => m.ControllerViewModel.ControllerModel.Graphic).On(this.mapComboBox, t => t.Restricted).Converter(new ItemIdToRestrictedConverter()).OneWay();
            this.Binding(this.viewModel, m => m.CameraSeletedItem).On(this.displayVideoViewComboBox, t => t.SelectedItem).TwoWay();
            this.Binding(this.viewModel, m => m.ControllerViewModel.ControllerModel.VideoView).On(this.displayVideoViewComboBox, t => t.Restricted).Converter(new ItemIdToRestrictedConverter()).OneWay();
        }

        public override NWidget GetWidget() => this.mainLayoutPanel;

        /// <summary>
        /// Builds only the layout. Both pair boxes go into mapContentPanel, a left-to-right stack,
        /// so the map and video view pickers sit in one row with each label above its combo box.
        /// </summary>
        private void InitializeComponents()
        {
            this.mainLayoutPanel = new CStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                VerticalSpacing = 30,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                PreferredWidth = 600,
            };
            this.mapContentPanel = new NStackPanel
            {
                VerticalSpacing = 15,
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Left
            };
            this.mapLabel = new NLabel(SR.Map);
            this.mapComboBox = new CComboBox()
            {
                Hint = SR.ChooseMap,
                UserClass = "AssociationComboBox"
            };
            this.mapPairBox = new NPairBox(this.mapLabel, this.mapComboBox)
            {
                BoxesRelation = ENPairBoxRelation.Box1AboveBox2,
                UserClass = "AssociationPairBox"
            };
            this.mapContentPanel.Add(this.mapPairBox);

            this.displayVideoViewLabel = new NLabel(SR.CameraVideoView);
            this.displayVideoViewComboBox = new CComboBox()
            {
                Hint = SR.ChooseCameraVideoView,
                UserClass = "AssociationComboBox"
            };
            this.displayVideoViewPairBox = new NPairBox(this.displayVideoViewLabel, this.displayVideoViewComboBox)
            {
                BoxesRelation = ENPairBoxRelation.Box1AboveBox2,
                UserClass = "AssociationPairBox"
            };
            this.mapContentPanel.Add(this.displayVideoViewPairBox);

            this.mainLayoutPanel.Add(this.mapContentPanel);
        }

        /// <summary>
        /// Each map becomes an item whose Tag is its GraphicId. The item matching the controller's
        /// Graphic is selected in the box and in the view model. That view-model setter writes the
        /// same id back. For example, with Graphic 7 and maps 3 and 7, the second item is selected.
        /// A null Graphic matches nothing, so no item is selected.
        /// </summary>
        private void InitializeMapComboBox()
        {
            foreach (var map in this.viewModel.Maps)
            {
                var item = new NComboBoxItem(map.Description)
                {
                    Tag = map.GraphicId
                };
                this.mapComboBox.Items.Add(item);
                if (map.GraphicId == this.viewModel.ControllerViewModel.ControllerModel.Graphic)
                {
                    this.mapComboBox.SelectedItem = item;
                    this.viewModel.MapSelectedItem = item;
                }
            }
        }

        /// <summary>
        /// Same as the map box, but it matches camera Id against the controller's VideoView; if
        /// several cameras match, the last one stays selected.
        /// </summary>
        private void InitializeDisplayVideoViewComboBox()
        {
            foreach (var camera in this.viewModel.DisplayVideoViews)
            {
                var item = new NComboBoxItem(camera.Description)
                {
                    Tag = camera.Id
                };
                this.displayVideoViewComboBox.Items.Add(item);
                if (camera.Id == this.viewModel.ControllerViewModel.ControllerModel.VideoView)
                {
                    this.displayVideoViewComboBox.SelectedItem = item;
                    this.viewModel.CameraSeletedItem = item;
                }
            }
        }
    }
}
