/*
 * Builds the header strip of the video page: a row of nine layout-selection buttons, plus Clear,
 * Add as view, Full screen, an on-screen display checkbox and Playback. The constructor creates
 * the widgets, binds their enabled states to the header view model, wires handlers, prepares
 * lazily built layout controls, then clicks the button for the current layout. A layout click
 * stores the layout on the video view model and publishes the matching layout control and widget
 * through CurrentLayoutControl and CurrentLayoutWidget. A CameraLayout change resets trailing
 * panes, may relaunch live video, recomputes button states and clicks the matching button again.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Nevron.Nov;
using Nevron.Nov.UI;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Operation.Video.VideoLayout;

namespace Renvenor.Entrapass.Web.UI.Operation.Video.VideoHeader
{
    public class VideoHeaderControl : ControlBase
    {
        /// <summary>
        /// Shared video view model; its CameraLayout, ActiveCameraViewModelList and current layout
        /// properties are read and written by most handlers here.
        /// </summary>
        private VideoViewModel viewModel;
        /// <summary>
        /// Header view model whose flags drive the buttons' enabled states through the bindings set
        /// up in InitializeBindings.
        /// </summary>
        private VideoHeaderViewModel headerViewModel;
        /// <summary>
        /// One lazy holder per layout, assigned in InitializeCameraLayoutControl; each layout
        /// control is built on the first read of Value and the same instance is reused on later
        /// switches.
        /// </summary>
        private Lazy<Camera1Layout> camera1Layout;
        private Lazy<Camera4Layout> camera4Layout;
        private Lazy<Camera6Layout> camera6Layout;
        private Lazy<Camera7Layout> camera7Layout;
        private Lazy<Camera8Layout> camera8Layout;
        private Lazy<Camera9Layout> camera9Layout;
        private Lazy<Camera10Layout> camera10Layout;
        private Lazy<Camera13Layout> camera13Layout;
        private Lazy<Camera16Layout> camera16Layout;

        /// <summary>
        /// Root widget returned by GetWidget; it holds every button and the layout button row.
        /// </summary>
        private NStackPanel mainPanel;
        private NStackPanel layoutPanel;
        /// <summary>
        /// Layout buttons in display order; each Tag holds the CameraLayoutEnum it selects, which
        /// the handlers cast back to find or apply a layout.
        /// </summary>
        private List<CSectionButton> layoutButtons;
        private CSecondaryButton clearButton;
        private CSecondaryButton addViewButton;
        private CSecondaryButton fullScreenButton;
        private CCheckbox onScreenDisplayButton;
        private CSecondaryButton playBackButton;
       
        #region Constructors

        /// <summary>
        /// Order matters: widgets must exist before bindings and handlers attach to them, and the
        /// layout lazies must exist before InitializeCameraLayouts clicks a layout button, because
        /// that click reads them.
        /// </summary>
        public VideoHeaderControl(VideoViewModel viewModel)
        {
            this.viewModel = viewModel;
            this.headerViewModel = viewModel.HeaderViewModel;

            InitializeComponents();
            InitializeBindings();
            InitializeEventHandlers();
            InitializeCameraLayouts();
        }

        #endregion

        #region Event

        /// <summary>
        /// Raised with this control as sender when the playback or full screen button is clicked;
        /// the header does no other work for these clicks.
        /// </summary>
        public event EventHandler<NEventArgs> PlayBackClick;
        public event EventHandler<NEventArgs> FullScreenClick;

        #endregion

        #region Event Handlers

        /// <summary>
        /// Playback and full screen clicks are forwarded unchanged through the public events; the
        /// other buttons are handled here, and CameraLayout changes are observed on the video view
        /// model.
        /// </summary>
        private void InitializeEventHandlers()
        {
            this.clearButton.Click += this.ClearButton_Click;
            this.onScreenDisplayButton.Click += this.OnScreenDisplayButton_Click;
            this.addViewButton.Click += this.AddViewButton_Click;
            this.playBackButton.Click += e => this.PlayBackClick?.Invoke(this, e);
            this.fullScreenButton.Click += e => this.FullScreenClick?.Invoke(this, e);
            this.viewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Only CameraLayout changes are handled; any other property name is ignored.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(this.viewModel.CameraLayout))
            {
                // Relies on every button Tag being a CameraLayoutEnum, as set in
                // InitializeLayoutPanel.
                var selectedLayoutButton = layoutButtons.FirstOrDefault(w => viewModel.CameraLayout == (CameraLayoutEnum)(w.Tag));
                layoutButtons.Where(b => b != selectedLayoutButton).ForEach(b =>
                {
                    if (b.HasUserClass(CommonUserClasses.Active))
                    {
                        b.RemoveUserClass(CommonUserClasses.Active);
                    }
                });

                selectedLayoutButton.AddUserClass(CommonUserClasses.Active);

                // Clears any pane selection so no camera stays selected across layouts.
                viewModel.ActiveCameraViewModelList.ForEach(c => c.IsSelected = false);

                // Computed before the reset below, because afterwards every skipped entry is
                // empty. It checks the entries after the first (int)CameraLayout positions; if
                // that value is 4 and the list holds 16 view models, entries 5 to 16 are tested.
                var hasAnyCamera = viewModel.ActiveCameraViewModelList.Skip((int)viewModel.CameraLayout).Any(vm => vm.CameraType != CameraTypeEnum.Empty);

                // Those same trailing entries are turned back into empty live cameras.
                viewModel.ActiveCameraViewModelList.Skip((int)viewModel.CameraLayout).ForEach(c =>
                {
                    c.InitializeEmptyCamera(cameraMode: CameraMode.Live);
                });

                // Relaunch video
                if (hasAnyCamera)
                {
                    // A live camera was cleared, so the camera manager is relaunched with the
                    // current live list and a fresh List copy of the DVR models.
                    ApplicationContext.Current.CameraManager.Launch(viewModel.CurrentLiveCameraViewModelList, viewModel.DvrModelList.ToList());
                }

                // All returns true on an empty list as well, so an empty active list disables the
                // four buttons.
                if (this.viewModel.ActiveCameraViewModelList.All(c => c.CameraType == CameraTypeEnum.Empty))
                {
                    this.viewModel.HeaderViewModel.IsAddViewEnabled = false;
                    this.viewModel.HeaderViewModel.IsFullScreenEnabled = false;
                    this.viewModel.HeaderViewModel.IsOnScreenDisplayEnabled = false;
                    this.viewModel.HeaderViewModel.IsPlayBackEnabled = false;
                }
                else
                {
                    // Add as view also needs the operator's Add right on video views, and playback
                    // is enabled only when ValidateEnablePlayback allows it.
                    this.viewModel.HeaderViewModel.IsAddViewEnabled = ApplicationContext.Current.SmartService.Operator.VideoViewRight.HasFlag(AccessExtendedRights.Add);
                    this.viewModel.HeaderViewModel.IsFullScreenEnabled = true;
                    this.viewModel.HeaderViewModel.IsOnScreenDisplayEnabled = true;
                    this.viewModel.HeaderViewModel.IsPlayBackEnabled = viewModel.ValidateEnablePlayback();
                }

                // Clicks the matching layout button, which runs CameraLayoutButton_Click and
                // publishes that layout's control and widget.
                this.SwitchCameraLayout(viewModel.CameraLayout);
            }
        }

        /// <summary>
        /// The naming control is captured by the modal's factory lambda, so its primary and
        /// secondary texts can be read after the dialog closes. Nothing is saved unless the result
        /// is OK.
        /// </summary>
        private async void AddViewButton_Click(NEventArgs arg)
        {
            NamingControl namingControl = new NamingControl
            {
                ShowTitle = false,
                ComponentType = ComponentType.CameraViewMap,
            };

            var result = NamingView.ShowModal(() => namingControl, title: SR.AddAsView);
            if (result == ENWindowResult.OK)
            {
                // The view list is refreshed only after the save completes, and only when the
                // owning view is a VideoView.
                await this.viewModel.AddViewAsync(namingControl.PrimaryLanguageText, namingControl.SecondaryLanguageText, CancellationToken);
                (this.View as VideoView)?.RefreshViewListBox();
            }
        }

        #endregion

        #region Bindings

        /// <summary>
        /// Every binding is one-way from view model to widget except the on-screen display checked
        /// state, which is two-way so toggling the checkbox writes back to
        /// IsOnScreenDisplayChecked.
        /// </summary>
        private void InitializeBindings()
        {
            this.Binding(this.headerViewModel, vm => vm.IsAddViewEnabled)
                .On(this.addViewButton, w => w.Enabled)
                .OneWay();

            this.Binding(this.headerViewModel, vm => vm.IsFullScreenEnabled)
                .On(this.fullScreenButton, w => w.Enabled)
                .OneWay();
                
            this.Binding(this.headerViewModel, vm => vm.IsOnScreenDisplayEnabled)
                .On(this.onScreenDisplayButton, w => w.Enabled)
                .OneWay();

            this.Binding(this.headerViewModel, vm => vm.IsOnScreenDisplayChecked)
                .On(this.onScreenDisplayButton, w => w.Checked)
                .TwoWay();
            
            this.Binding(this.headerViewModel, vm => vm.IsPlayBackEnabled)
                .On(this.playBackButton, w => w.Enabled)
                .OneWay();

            this.Binding(this.headerViewModel, vm => vm.IsClearEnabled)
                .On(this.clearButton, w => w.Enabled)
                .OneWay();


            // Every layout button shares the single IsLayoutButtonEnabled flag, so the whole row
            // is enabled or disabled together.
            this.layoutButtons.ForEach(l =>
            {
                this.Binding(this.headerViewModel, vm => vm.IsLayoutButtonEnabled)
                    .On(l, w => w.Enabled)
                    .OneWay();
            });
        }

        #endregion

        #region Camera Layout

        /// <summary>
        /// Only lazy holders are created here; no layout control is built until its layout is first
        /// selected. The final switch clicks the button for the view model's current layout, which
        /// builds that one layout.
        /// </summary>
        private void InitializeCameraLayouts()
        {
            foreach (CameraLayoutEnum layout in Enum.GetValues(typeof(CameraLayoutEnum)))
            {
                this.InitializeCameraLayoutControl(layout);
            }

            this.SwitchCameraLayout(this.viewModel.CameraLayout);
        }

        /// <summary>
        /// Each holder wraps its constructor in CreateControl. Camera1Layout receives only the
        /// first active camera view model, and First throws if the list is empty; the other layouts
        /// receive the whole list. An enum value without a case leaves no holder assigned.
        /// </summary>
        private void InitializeCameraLayoutControl(CameraLayoutEnum cameraLayout)
        {
            switch (cameraLayout)
            {
                case CameraLayoutEnum.Camera1:
                    this.camera1Layout = new Lazy<Camera1Layout>(() => this.CreateControl(() =>
                                                          new Camera1Layout(this.viewModel.ActiveCameraViewModelList.First())));
                    break;
                case CameraLayoutEnum.Camera4:
                    this.camera4Layout = new Lazy<Camera4Layout>(() => this.CreateControl(() =>
                                                          new Camera4Layout(this.viewModel.ActiveCameraViewModelList)));
                    break;
                case CameraLayoutEnum.Camera6:
                    this.camera6Layout = new Lazy<Camera6Layout>(() => this.CreateControl(() =>
                                                          new Camera6Layout(this.viewModel.ActiveCameraViewModelList)));
                    break;
                case CameraLayoutEnum.Camera7:
                    this.camera7Layout = new Lazy<Camera7Layout>(() => this.CreateControl(() =>
                                                          new Camera7Layout(this.viewModel.ActiveCameraViewModelList)));
                    break;
                case CameraLayoutEnum.Camera8:
                    this.camera8Layout = new Lazy<Camera8Layout>(() => this.CreateControl(() =>
                                                          new Camera8Layout(this.viewModel.ActiveCameraViewModelList)));
                    break;
                case CameraLayoutEnum.Camera9:
                    this.camera9Layout = new Lazy<Camera9Layout>(() => this.CreateControl(() =>
                                                          new Camera9Layout(this.viewModel.ActiveCameraViewModelList)));
                    break;
                case CameraLayoutEnum.Camera10:
                    this.camera10Layout = new Lazy<Camera10Layout>(() => this.CreateControl(() =>
                                                          new Camera10Layout(this.viewModel.ActiveCameraViewModelList)));
                    break;
                case CameraLayoutEnum.Camera13:
                    this.camera13Layout = new Lazy<Camera13Layout>(() => this.CreateControl(() =>
                                                          new Camera13Layout(this.viewModel.ActiveCameraViewModelList)));
                    break;
                case CameraLayoutEnum.Camera16:
                    this.camera16Layout = new Lazy<Camera16Layout>(() => this.CreateControl(() =>
                                                          new Camera16Layout(this.viewModel.ActiveCameraViewModelList)));
                    break;
            }
        }

        private void SwitchCameraLayout(CameraLayoutEnum layout)
        {
            // If no button carries the requested layout, nothing happens; otherwise DoClick goes
            // through the same Click handler as a user click.
            var target = this.layoutButtons.FirstOrDefault(c => layout == (CameraLayoutEnum)c.Tag);
            target?.DoClick();
        }

        /// <summary>
        /// The checkbox state is read from the event target and applied only to panes holding a
        /// camera; empty panes keep their current on-screen display setting.
        /// </summary>
        private void OnScreenDisplayButton_Click(NEventArgs arg)
        {
            if (arg.CurrentTargetNode is CCheckbox toggleButton)
            {
                this.viewModel.ActiveCameraViewModelList.ForEach(c =>
                {
                    if (c.CameraType != CameraTypeEnum.Empty)
                    {
                        c.EnableOnScreenDisplay = toggleButton.Checked;
                    }
                });
            }
        }
        #endregion

        /// <summary>
        /// Disables the header buttons and unchecks on-screen display before clearing cameras, then
        /// drops the side bar's OK subscription and detaches every active camera view model from
        /// its pane by nulling PaneIndex.
        /// </summary>
        private void ClearButton_Click(NEventArgs arg)
        {
            this.EnableHeaderButtons(false);
            this.onScreenDisplayButton.Checked = false;

            this.viewModel.ClearCameras();
            (this.View as VideoView)?.VideoSideBarControl.UnsubscribeOkClick();
            this.viewModel.ActiveCameraViewModelList.ForEach(s =>
            {
                s.PaneIndex = null;
            });
        }

        /// <summary>
        /// Public so other controls can toggle the header. Add as view stays gated by the
        /// operator's Add right, and playback is true only when enabling and ValidateEnablePlayback
        /// agrees. Clear and the layout buttons are left unchanged.
        /// </summary>
        public void EnableHeaderButtons(bool enable)
        {
            this.headerViewModel.IsAddViewEnabled = enable && ApplicationContext.Current.SmartService.Operator.VideoViewRight.HasFlag(AccessExtendedRights.Add);
            this.headerViewModel.IsFullScreenEnabled = enable;
            this.headerViewModel.IsOnScreenDisplayEnabled = enable;
            this.headerViewModel.IsPlayBackEnabled = enable ? this.viewModel.ValidateEnablePlayback() : enable;
        }

        /// <summary>
        /// Runs for both user clicks and DoClick from SwitchCameraLayout. The clicked button
        /// becomes the only one marked Active, its Tag becomes the view model's CameraLayout,
        /// selection is cleared, and the layout control is then published.
        /// </summary>
        private void CameraLayoutButton_Click(NEventArgs arg)
        {
           
            if (arg.CurrentTargetNode is CSectionButton layoutButton)
            {
                layoutButtons.Where(b => b != layoutButton).ForEach(b =>
                {
                    if (b.HasUserClass(CommonUserClasses.Active))
                    {
                        b.RemoveUserClass(CommonUserClasses.Active);
                    }
                });

                layoutButton.AddUserClass(CommonUserClasses.Active);
                this.viewModel.CameraLayout = (CameraLayoutEnum)layoutButton.Tag;
                this.viewModel.ActiveCameraViewModelList.ForEach(c => c.IsSelected = false);

                CreateCameraLayout();
            }
        }

        /// <summary>
        /// Reading Value builds a layout the first time and returns the cached instance afterwards,
        /// so switching back to a layout reuses its control. GetWidget is called on every switch,
        /// and both CurrentLayoutControl and CurrentLayoutWidget are replaced together.
        /// </summary>
        private void CreateCameraLayout()
        {
            switch (this.viewModel.CameraLayout)
            {
                case CameraLayoutEnum.Camera1:
                    viewModel.CurrentLayoutControl = camera1Layout.Value;
                    viewModel.CurrentLayoutWidget = camera1Layout.Value.GetWidget();
                    break;
                case CameraLayoutEnum.Camera4:
                    viewModel.CurrentLayoutControl = camera4Layout.Value;
                    viewModel.CurrentLayoutWidget = camera4Layout.Value.GetWidget();
                    break;
                case CameraLayoutEnum.Camera6:
                    viewModel.CurrentLayoutControl = camera6Layout.Value;
                    viewModel.CurrentLayoutWidget = camera6Layout.Value.GetWidget();
                    break;
                case CameraLayoutEnum.Camera7:
                    viewModel.CurrentLayoutControl = camera7Layout.Value;
                    viewModel.CurrentLayoutWidget = camera7Layout.Value.GetWidget();
                    break;
                case CameraLayoutEnum.Camera8:
                    viewModel.CurrentLayoutControl = camera8Layout.Value;
                    viewModel.CurrentLayoutWidget = camera8Layout.Value.GetWidget();
                    break;
                case CameraLayoutEnum.Camera9:
                    viewModel.CurrentLayoutControl = camera9Layout.Value;
                    viewModel.CurrentLayoutWidget = camera9Layout.Value.GetWidget();
                    break;
                case CameraLayoutEnum.Camera10:
                    viewModel.CurrentLayoutControl = camera10Layout.Value;
                    viewModel.CurrentLayoutWidget = camera10Layout.Value.GetWidget();
                    break;
                case CameraLayoutEnum.Camera13:
                    viewModel.CurrentLayoutControl = camera13Layout.Value;
                    viewModel.CurrentLayoutWidget = camera13Layout.Value.GetWidget();
                    break;
                case CameraLayoutEnum.Camera16:
                    viewModel.CurrentLayoutControl = camera16Layout.Value;
                    viewModel.CurrentLayoutWidget = camera16Layout.Value.GetWidget();
                    break;
            }
        }

        /// <summary>
        /// Returns the root panel assembled in InitializeHeader.
        /// </summary>
        public override NWidget GetWidget()
        {
            return this.mainPanel;
        }

        /// <summary>
        /// InitializeHeader runs last because it adds the widgets created by the earlier steps to
        /// the root panel.
        /// </summary>
        private void InitializeComponents()
        {
            this.InitializeLayoutPanel();
            this.InitializeLayoutControlPanel();
            this.InitializeCameraControlPanel();
            this.InitializePlayBackButton();
            this.InitializeHeader();
        }

        /// <summary>
        /// Builds nine layout buttons, each with a normal and an inverse image, all routed to
        /// CameraLayoutButton_Click; the list order here sets their left-to-right order in the row.
        /// </summary>
        private void InitializeLayoutPanel()
        {
            this.layoutButtons = new List<CSectionButton>();

            CSectionButton btnCameraLayout1 = new CSectionButton(CResources.Image_Various_grid_1_normal_png)
            {
                Tag = CameraLayoutEnum.Camera1,
                InverseImage = CResources.Image_Various_grid_1_inverse_png,
            };

            CSectionButton btnCameraLayout4 = new CSectionButton(CResources.Image_Various_grid_4_normal_png)
            {
                Tag = CameraLayoutEnum.Camera4,
                InverseImage = CResources.Image_Various_grid_4_inverse_png,
            };

            CSectionButton btnCameraLayout6 = new CSectionButton(CResources.Image_Various_grid_6_normal_png)
            {
                Tag = CameraLayoutEnum.Camera6,
                InverseImage = CResources.Image_Various_grid_6_inverse_png,
            };

            CSectionButton btnCameraLayout7 = new CSectionButton(CResources.Image_Various_grid_7_normal_png)
            {
                Tag = CameraLayoutEnum.Camera7,
                InverseImage = CResources.Image_Various_grid_7_inverse_png,
            };

            CSectionButton btnCameraLayout8 = new CSectionButton(CResources.Image_Various_grid_8_normal_png)
            {
                Tag = CameraLayoutEnum.Camera8,
                InverseImage = CResources.Image_Various_grid_8_inverse_png,
            };

            CSectionButton btnCameraLayout9 = new CSectionButton(CResources.Image_Various_grid_9_normal_png)
            {
                Tag = CameraLayoutEnum.Camera9,
                InverseImage = CResources.Image_Various_grid_9_inverse_png,
            };

            CSectionButton btnCameraLayout10 = new CSectionButton(CResources.Image_Various_grid_10_normal_png)
            {
                Tag = CameraLayoutEnum.Camera10,
                InverseImage = CResources.Image_Various_grid_10_inverse_png,
            };

            CSectionButton btnCameraLayout13 = new CSectionButton(CResources.Image_Various_grid_13_normal_png)
            {
                Tag = CameraLayoutEnum.Camera13,
                InverseImage = CResources.Image_Various_grid_13_inverse_png,
            };

            CSectionButton btnCameraLayout16 = new CSectionButton(CResources.Image_Various_grid_16_new_png)
            {
                Tag = CameraLayoutEnum.Camera16,
                InverseImage = CResources.Image_Various_grid_16_inverse_png,
            };

            btnCameraLayout1.Click += this.CameraLayoutButton_Click;
            btnCameraLayout4.Click += this.CameraLayoutButton_Click;
            btnCameraLayout6.Click += this.CameraLayoutButton_Click;
            btnCameraLayout7.Click += this.CameraLayoutButton_Click;
            btnCameraLayout8.Click += this.CameraLayoutButton_Click;
            btnCameraLayout9.Click += this.CameraLayoutButton_Click;
            btnCameraLayout10.Click += this.CameraLayoutButton_Click;
            btnCameraLayout13.Click += this.CameraLayoutButton_Click;
            btnCameraLayout16.Click += this.CameraLayoutButton_Click;

            this.layoutButtons.Add(btnCameraLayout1);
            this.layoutButtons.Add(btnCameraLayout4);
            this.layoutButtons.Add(btnCameraLayout6);
            this.layoutButtons.Add(btnCameraLayout7);
            this.layoutButtons.Add(btnCameraLayout8);
            this.layoutButtons.Add(btnCameraLayout9);
            this.layoutButtons.Add(btnCameraLayout10);
            this.layoutButtons.Add(btnCameraLayout13);
            this.layoutButtons.Add(btnCameraLayout16);

            // Zero horizontal spacing places the layout buttons edge to edge.
            this.layoutPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalSpacing = 0
            };

            this.layoutButtons.ForEach(l =>
            {
                this.layoutPanel.Add(l);
            });
        }

        /// <summary>
        /// The Clear and Add as view captions are centered labels set to fit, so each fills its
        /// button.
        /// </summary>
        private void InitializeLayoutControlPanel()
        {
            var clearButtonContent = new NLabel(SR.Clear)
            {
                TextAlignment = ENContentAlignment.MiddleCenter,
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit
            };

            var addViewButtonContent = new NLabel(SR.AddAsView)
            {
                TextAlignment = ENContentAlignment.MiddleCenter,
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit
            };

            this.clearButton = new CSecondaryButton(clearButtonContent);
            this.addViewButton = new CSecondaryButton(addViewButtonContent);
        }

        private void InitializeCameraControlPanel()
        {
            this.fullScreenButton = new CSecondaryButton(SR.FullScreen);
            this.onScreenDisplayButton = new CCheckbox(SR.OnScreenDisplay);
        }

        private void InitializePlayBackButton()
        {
            playBackButton = new CSecondaryButton(SR.Playback);
        }

        /// <summary>
        /// With RightToLeft direction the first child added, playback, is placed at the right edge
        /// and the layout row ends up leftmost. The Last fit mode applies to the layout row, the
        /// last child added.
        /// </summary>
        private void InitializeHeader()
        {
            this.mainPanel = new NStackPanel
            {
                Direction = ENHVDirection.RightToLeft,
                FitMode = ENStackFitMode.Last,
            };

            // The Video.Header user class lets the theme style this strip.
            this.mainPanel.AddUserClass(ThemeClasses.Video.Header);
            this.mainPanel.Add(playBackButton);
            this.mainPanel.Add(onScreenDisplayButton);
            this.mainPanel.Add(fullScreenButton);
            this.mainPanel.Add(addViewButton);
            this.mainPanel.Add(clearButton);
            this.mainPanel.Add(layoutPanel);
        }
    }
}
