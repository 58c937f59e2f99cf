/*
 * Sizes and arranges the playback area, with the playback camera grid and, in multi-camera
 * layouts, a single-camera view under it. The constructor picks the camera shown in the single
 * view and builds the panel. It then binds export and full-screen flags to it. Later,
 * UpdateSelectedCamera and UpdateSelectedCameraImage copy a chosen camera's settings and image
 * into the shared SingleCameraViewModel. Its image box's Changed event keeps copying new frames
 * after that. Screen-state changes and panel Changed events resize the panel to keep a
 * height-to-width ratio that doubles in single-camera and full-screen views.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.Video.VideoLayout;

namespace Renvenor.Entrapass.Web.UI.Operation.Video.PlayBack
{
    /// <summary>
    /// Holds the panel and layout state for one PlayBackViewModel; the single-camera view model it
    /// drives lives on that shared view model.
    /// </summary>
    public class PlayBackLayoutControl : ControlBase
    {
        private readonly PlayBackViewModel viewModel;
        /// <summary>
        /// Layout taken from VideoViewModel when the control is built; it decides the initial
        /// arrangement and is the target of the full-screen visibility binding.
        /// </summary>
        private AbstractCameraLayout cameraLayout;
        private Camera1Layout singleCameraLayoutControl;
        private NStackPanel mainPanel;

        /// <summary>
        /// Height-to-width ratio used for MinHeight and for fitting the panel in MainPanel_Changed;
        /// doubled to 0.5625 in single-camera layout and while full screen in a multi-camera
        /// layout.
        /// </summary>
        private double ratio = 0.28125;

        /// <summary>
        /// Order matters: InitializeComponents uses cameraLayout and singleCameraLayoutControl, and
        /// InitializeBindings uses SingleCameraViewModel, all set by InitializeControls.
        /// </summary>
        public PlayBackLayoutControl(PlayBackViewModel viewModel)
        {
            this.viewModel = viewModel;
            this.InitializeControls();
            this.InitializeComponents();
            this.InitializeBindings();
        }

        private void InitializeControls()
        {
            this.cameraLayout = this.viewModel.VideoViewModel.CurrentLayoutControl;
            // A live placeholder is built first so the Camera1Layout below always has a view model
            // to wrap.
            this.viewModel.SingleCameraViewModel = new VideoCameraViewModel(
                    CameraTypeEnum.Default,
                    null,
                    CameraMode.Live);
            this.singleCameraLayoutControl = this.CreateControl<Camera1Layout>(() =>
                new Camera1Layout(this.viewModel.SingleCameraViewModel));

            // In one-camera mode the first non-empty playback camera becomes the single view.
            // If every camera is empty, the placeholder stays as an empty camera.
            if (this.cameraLayout is Camera1Layout &&
                this.viewModel.PlayBackCameraViewModelList.Any(vm => vm.CameraType != CameraTypeEnum.Empty))
            {
                // The Any check above means this search always finds a camera here.
                this.viewModel.SingleCameraViewModel = this.viewModel.PlayBackCameraViewModelList.FirstOrDefault(vm =>
                    vm.CameraType != CameraTypeEnum.Empty);
                this.viewModel.SingleCameraViewModel.InitializePlayBackCamera();
                this.viewModel.SingleCameraViewModel.EnableMouseOverControls = true;
                this.viewModel.SingleCameraViewModel.EnablePTZControls = false;
                this.viewModel.SingleCameraViewModel.IsSelected = false;
            }
            else
            {
                this.viewModel.SingleCameraViewModel.InitializeEmptyCamera(CameraMode.Live);
            }
        }

        private void InitializeBindings()
        {
            // Both bindings are one-way and target the single-camera view model as it stands at
            // this point.
            this.Binding(this.viewModel, vm => vm.ShowExportFunctions)
                .On(this.viewModel.SingleCameraViewModel, c => c.ShowMouseOverControls)
                .OneWay();

            this.Binding(this.viewModel, vm => vm.ShowExportFunctions)
                .On(this.viewModel.SingleCameraViewModel, c => c.ShowPlayBackControls)
                .OneWay();

            // Shows or hides the camera layout widget as IsFullScreen changes, through a
            // boolean-to-visibility converter.
            this.Binding(this.viewModel, vm => vm.IsFullScreen)
                .On(this.cameraLayout.GetWidget(), w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter(true, true), false)
                .OneWay();

            this.viewModel.SingleCameraViewModel.PropertyChanged += SingleCameraViewModel_PropertyChanged;
        }

        private void SingleCameraViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only ScreenState changes are handled; all other properties are ignored.
            if (e.PropertyName == nameof(VideoCameraViewModel.ScreenState))
            {
                if (this.viewModel.SingleCameraViewModel.ScreenState == CameraScreenState.FullScreen)
                {
                    this.viewModel.IsFullScreen = true;
                    this.mainPanel.VerticalPlacement = ENVerticalPlacement.Fill;
                    this.mainPanel.HorizontalPlacement = ENHorizontalPlacement.Fill;

                    // In a multi-camera layout, full screen removes the grid widget so only the
                    // single view stays, and doubles the ratio, for example from 0.28125 to
                    // 0.5625; the else branch halves it back and reinserts the grid at index 0,
                    // above the single view.
                    if (!(this.viewModel.PlayBackCameraLayout is Camera1Layout))
                    {
                        this.ratio *= 2;
                        this.mainPanel.Remove(this.viewModel.PlayBackCameraLayoutWidget);
                    }
                }
                else
                {
                    this.viewModel.IsFullScreen = false;
                    this.mainPanel.VerticalPlacement = ENVerticalPlacement.Top;
                    this.mainPanel.HorizontalPlacement = ENHorizontalPlacement.Center;

                    if (!(this.viewModel.PlayBackCameraLayout is Camera1Layout))
                    {
                        this.ratio /= 2;
                        this.mainPanel.Insert(0, this.viewModel.PlayBackCameraLayoutWidget);
                    }
                }
            }
        }

        public void UpdateSelectedCamera(VideoCameraViewModel videoCameraViewModel)
        {
            // The screen state is saved first and restored after CopyProperties, so selecting
            // another camera keeps the current full-screen or normal state.
            var screenState = this.viewModel.SingleCameraViewModel.ScreenState;

            this.viewModel.SingleCameraViewModel.CopyProperties(videoCameraViewModel, false);
            this.viewModel.SingleCameraViewModel.ScreenState = screenState;
            this.viewModel.SingleCameraViewModel.EnableMouseOverControls = true;
            this.viewModel.SingleCameraViewModel.EnablePTZControls = false;
            this.viewModel.SingleCameraViewModel.IsSelected = false;

            // An empty camera gets no overlays or playback controls; any other camera gets its
            // image copied and its controls set from ShowExportFunctions.
            if (this.viewModel.SingleCameraViewModel.CameraType == CameraTypeEnum.Empty)
            {
                this.viewModel.SingleCameraViewModel.EnableOnScreenDisplay = false;
                this.viewModel.SingleCameraViewModel.ShowPlayBackControls = false;
                this.viewModel.SingleCameraViewModel.ShowMouseOverControls = false;
            }
            else
            {
                UpdateSelectedCameraImage(videoCameraViewModel);
            }

            // Rebuilds the single-camera layout so the copied settings show.
            this.singleCameraLayoutControl.PopulateLayout();
        }

        public void UpdateSelectedCameraImage(VideoCameraViewModel videoCameraViewModel)
        {
            // The source content is cast to NImageBox without a check. Removing the handler before
            // adding it keeps repeated selections from stacking handlers on the same image box.
            var selectedImage = videoCameraViewModel.Content as NImageBox;
            selectedImage.Changed -= SelectedImage_Changed;
            selectedImage.Changed += SelectedImage_Changed;

            if (this.viewModel.ShowExportFunctions)
            {
                this.viewModel.SingleCameraViewModel.ShowPlayBackControls = true;
                this.viewModel.SingleCameraViewModel.ShowMouseOverControls = true;
            }
            else
            {
                this.viewModel.SingleCameraViewModel.ShowPlayBackControls = false;
                this.viewModel.SingleCameraViewModel.ShowMouseOverControls = false;
            }

            this.viewModel.SingleCameraViewModel.EnableOnScreenDisplay = videoCameraViewModel.EnableOnScreenDisplay;
            // The single view gets a DeepClone of the source content.
            this.viewModel.SingleCameraViewModel.Content = videoCameraViewModel.Content.DeepClone() as NWidget;
        }

        /// <summary>
        /// Runs on every change of the source image box and copies its current image into the
        /// single view.
        /// </summary>
        private void SelectedImage_Changed(NEventArgs args)
        {
            if (this.viewModel.SingleCameraViewModel.Content != null)
            {
                // The image comes from the selected camera in ActivePlayBackCameraControlList;
                // with none selected, nothing changes.
                var selectedCamera = this.viewModel.ActivePlayBackCameraControlList
                    .FirstOrDefault(vm => vm.IsSelected);

                if (selectedCamera == null)
                    return;

                this.viewModel.SingleCameraViewModel.IsContentVisible = true;
                (this.viewModel.SingleCameraViewModel.Content as NImageBox).Image = (selectedCamera.Content as NImageBox)
                    .Image.DeepClone() as Nevron.Nov.Graphics.NImage;

                //only update the image for single camera mode the first time an image is present to avoid an infinite loop
                if (selectedCamera.IsCurrentFrameForSelectedCamera)
                {
                    this.singleCameraLayoutControl.PopulateLayout();
                    // After the first layout refresh, clearing the flag means later frames only
                    // swap the image.
                    selectedCamera.IsCurrentFrameForSelectedCamera = false;
                }
            }
            else
            {
                this.viewModel.SingleCameraViewModel.IsContentVisible = false;
            }
        }

        public override NWidget GetWidget()
        {
            // Null until InitializeComponents has run.
            return this.mainPanel;
        }

        private void InitializeComponents()
        {
            // Stacks children top to bottom with equal fill and a minimum width of 850.
            this.mainPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                VerticalPlacement = ENVerticalPlacement.Top,
                HorizontalPlacement = ENHorizontalPlacement.Center,
                UniformWidths = ENUniformSize.Max,
                FillMode = ENStackFillMode.Equal,
                MinWidth = 850,
                X = 0
            };

            // A single-camera layout adds only the grid widget and doubles the ratio. Any other
            // layout adds the grid and then the single view below it.
            if (this.cameraLayout is Camera1Layout)
            {
                this.ratio *= 2;
                this.mainPanel.Add(this.viewModel.PlayBackCameraLayoutWidget);
            }
            else
            {
                this.mainPanel.Add(this.viewModel.PlayBackCameraLayoutWidget);
                this.mainPanel.Add(this.singleCameraLayoutControl.GetWidget());
            }

            // MinHeight is 850 × 0.28125 = 239.0625, or 478.125 after doubling.
            this.mainPanel.MinHeight = 850 * this.ratio;

            this.mainPanel.Changed += MainPanel_Changed;
        }

        private void MainPanel_Changed(NEventArgs arg)
        {
            // Returns early unless the changed node's parent is a stack panel.
            var stackPanel = arg.CurrentTargetNode.ParentNode as NStackPanel;

            if (this.mainPanel == null || stackPanel == null) return;

            var width = this.View.GetWidget().Width;
            var height = this.View.GetWidget().Height;

            var defaultWidth = width;
            // Available height is the view height minus the heights of that stack panel's children
            // at indexes 1 and 2; for example 800 − 100 − 50 = 650.
            var defaultHeight = height - 
                (stackPanel.GetChildAt(1) as NWidget).Height -
                (stackPanel.GetChildAt(2) as NWidget).Height;

            // With width 1000 and height 650, 0.65 > 0.28125, so the panel takes the full width
            // and a height of 1000 × 0.28125 = 281.25. If the space is relatively wider, height is
            // kept and width becomes height ÷ ratio. An exact match leaves the preferred size
            // unchanged.
            if (defaultHeight / defaultWidth > this.ratio)
            {
                this.mainPanel.PreferredWidth = defaultWidth;
                this.mainPanel.PreferredWidth = defaultWidth;
                this.mainPanel.PreferredHeight = this.mainPanel.PreferredWidth * this.ratio;
                this.mainPanel.PreferredHeight = this.mainPanel.PreferredWidth * this.ratio;
            }
            else if (defaultHeight / defaultWidth < this.ratio)
            {
                this.mainPanel.PreferredHeight = defaultHeight;
                this.mainPanel.PreferredHeight = defaultHeight;
                this.mainPanel.PreferredWidth = this.mainPanel.PreferredHeight * (1 / this.ratio);
                this.mainPanel.PreferredWidth = this.mainPanel.PreferredHeight * (1 / this.ratio);
            }

            // In multi-camera layouts the panel is centred inside its third ancestor: a 1200-wide
            // ancestor and a 1000-wide panel give X = 100.
            if (!(this.viewModel.PlayBackCameraLayout is Camera1Layout))
            {
                this.mainPanel.X = (((NWidget)this.mainPanel.ParentNode.ParentNode.ParentNode)
                        .Width - this.mainPanel.Width) / 2;
            }
        }
    }
}
