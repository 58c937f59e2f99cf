/*
 * Builds a video side bar with two switchable pages: a tree of cameras grouped by server, with
 * presets under PTZ cameras, and a list of saved views, plus a label shown when a page is empty.
 * Created marks the control busy, loads cameras and then views through the view model, and then
 * reopens the page stored in operator space. Pressing the mouse on a server, camera, preset or
 * view starts a drag carrying a CVideoDataObject that describes it. Right-clicking a view opens a
 * menu to delete it. Tree expansion state is kept in the shared operator space, and OkClicked
 * subscribers are cleared each time a menu raises the event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Controls.Loader;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Video.VideoSideBar
{
    public class VideoSideBarControl : ControlBase
    {
        private VideoViewModel viewModel;
        private LoaderControl loaderControl;

        private NUserPanel mainUserPanel;
        private NStackPanel mainPanel;
        private CSectionButton camerasButton;
        private CSectionButton viewsButton;
        private CH3Label emptyViews;
        private NListBox viewsListBox;
        private CTreeView camerasTreeView;
        /// <summary>
        /// Shows one child at a time; the EmptyIndex, CamerasIndex and ViewsIndex constants pick
        /// which one.
        /// </summary>
        private NSingleVisiblePanel sideBarContentPanel;

        /// <summary>
        /// Raised with a null sender once PopulateViewListBox has added its items.
        /// </summary>
        public event EventHandler CameraDataLoaded;
        /// <summary>
        /// The sender passed to handlers is the CVideoDataObject being played, not this control.
        /// </summary>
        public event EventHandler<NMouseButtonEventArgs> OkClicked;

        /// <summary>
        /// These indices follow the order in which InitializeComponents adds children to
        /// sideBarContentPanel: the empty label, then the camera tree, then the view list.
        /// Reordering those calls changes which page each index shows.
        /// </summary>
        private const int EmptyIndex = 0;
        private const int CamerasIndex = 1;
        private const int ViewsIndex = 2;

        /// <summary>
        /// The panel starts on the empty page; the lists stay unfilled until Created runs.
        /// </summary>
        public VideoSideBarControl(VideoViewModel viewModel)
        {
            this.viewModel = viewModel;
            InitializeComponents();
            AssignEventHandlers();
            sideBarContentPanel.VisibleIndex = EmptyIndex;
        }

        private void AssignEventHandlers()
        {
            camerasButton.Click += TopPanelButton_Click;
            viewsButton.Click += TopPanelButton_Click;
        }

        #region Populate

        /// <summary>
        /// Fetches views from the view model, then adds one list item per view, sorted by
        /// description. When reload is false, existing items stay and the new ones are appended
        /// after them. Each item's Tag holds its view model, which the drag code reads to identify
        /// it.
        /// </summary>
        public async Task PopulateViewListBox(bool reload = false)
        {
            await viewModel.GetViewsAsync(CancellationToken);

            if (reload)
            {
                viewsListBox.Items.Clear();
            }

            viewModel.ViewFieldModelList.OrderBy(v => v.Description).ForEach(v =>
            {
                var viewListBoxItem = new NListBoxItem(CreateViewItems(v))
                {
                    AllowDrop = true,
                    AllowFocus = true,
                    AllowMouseCapture = true,
                    Tag = v
                };
                var deleteMenuItem = new ContextMenuItemModel(SR.Delete)
                {
                    Icon = CImageBoxVariable.CreateImageBox(ImageType.bin),
                    Enabled = ApplicationContext.Current.SmartService.Operator.VideoViewRight.HasFlag(AccessExtendedRights.Delete)
                };
                var contextMenu = new ContextMenuControl(new List<ContextMenuItemModelBase>() { deleteMenuItem });

                // The handler chooses its action by comparing the clicked item's localized text
                // with SR.Delete or SR.Play.
                contextMenu.Click += async (object o, ContextMenuEventArgs e) =>
                {
                    if (e.Item.Text.Equals(SR.Delete))
                    {
                        // The view is removed only after the user confirms with OK and
                        // DeleteViewAsync returns true. If the list then becomes empty, the side
                        // bar switches to the empty page with the "no views" text.
                        if (ApplicationContext.Current.WindowManager.ShowDeleteConfirmation(null, SR.DeleteViewTitle, SR.DeleteViewDescription, true).WindowResult == ENWindowResult.OK)
                            if (await viewModel.DeleteViewAsync(v.Id, CancellationToken))
                            {
                                viewsListBox.Items.Remove(viewListBoxItem);
                                if (viewsListBox.Items.Count == 0)
                                {
                                    emptyViews.Text = SR.NoViews;
                                    sideBarContentPanel.VisibleIndex = EmptyIndex;
                                }
                            }
                    }
                    else if (e.Item.Text.Equals(SR.Play))
                    {
                        var dataObject = new CVideoDataObject()
                        {
                            ViewId = v.Id,
                            VideoDataType = CVideoDataObject.DataType.View
                        };

                        // With no subscriber there is no layout to play into, so an error is shown
                        // and the menu closes without raising anything.
                        if (OkClicked == null)
                        {
                            ApplicationContext.Current.WindowManager.ShowError(SR.Error, SR.SelectLayoutMessage);
                            contextMenu.CloseContextMenu();
                            return;
                        }

                        OkClicked.Invoke(dataObject, null);

                        // Playing consumes the subscription: every handler is removed, so another
                        // play needs a new SubscribeOkClick.
                        UnsubscribeOkClick();
                        contextMenu.CloseContextMenu();
                    }
                    // Closes the menu for any item, including ones that matched neither branch.
                    contextMenu.CloseContextMenu();
                };

                // A right click opens the context menu; any other button goes to
                // CameraItem_MouseDown, which starts a drag.
                viewListBoxItem.MouseDown += arg =>
                {
                    if (arg.Button == ENMouseButtons.Right)
                    {
                        contextMenu.ShowContextMenuOnRightClick(arg);
                    }
                    else
                    {
                        CameraItem_MouseDown(arg);
                    }
                };

                viewsListBox.Items.Add(viewListBoxItem);
            });

            CameraDataLoaded?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>
        /// Fetches cameras, groups them by server name and sorts the groups. The tree is not
        /// cleared first, so each call appends new nodes. With no cameras it shows the empty page
        /// and disables every header action listed below. Otherwise it enables only Clear and
        /// Layout and leaves the other header flags unchanged.
        /// </summary>
        public async Task PopulateCameraList()
        {
            await viewModel.GetVideosAsync(CancellationToken);
            var cameraGroup = viewModel.CameraViewModelList.GroupBy(c => c.ServerName).OrderBy(s => s.Key);

            if (!cameraGroup.Any())
            {
                emptyViews.Text = SR.NoCamera;
                sideBarContentPanel.VisibleIndex = EmptyIndex;
                viewModel.HeaderViewModel.IsAddViewEnabled = false;
                viewModel.HeaderViewModel.IsFullScreenEnabled = false;
                viewModel.HeaderViewModel.IsOnScreenDisplayEnabled = false;
                viewModel.HeaderViewModel.IsPlayBackEnabled = false;
                viewModel.HeaderViewModel.IsClearEnabled = false;
                viewModel.HeaderViewModel.IsLayoutButtonEnabled = false;
                return;
            }

            viewModel.HeaderViewModel.IsClearEnabled = true;
            viewModel.HeaderViewModel.IsLayoutButtonEnabled = true;

            cameraGroup.ForEach(v =>
            {
                // A group is never empty, so FirstOrDefault returns its first camera. That
                // camera's IP address becomes the server's expansion-state key, and a server whose
                // first camera has no IP is skipped together with all its cameras.
                var serverIpAddress = v.FirstOrDefault().IpAddress;
                if (!String.IsNullOrEmpty(serverIpAddress))
                {
                    var serverLevel = new NTreeViewItem(CreateServerItemLabel(v))
                    {
                        AllowFocus = false,
                        Expanded = false
                    };
                    InitializeOperatorSpace(serverLevel, serverIpAddress);
                    camerasTreeView.Items.Add(serverLevel);
                    v.OrderBy(c => c.CameraName).ForEach(c =>
                    {
                        var cameraItem = new NTreeViewItem(CreateCameraItemPanel(c))
                        {
                            AllowFocus = false,
                            Expanded = false
                        };
                        // Camera nodes are keyed by the model Id as an invariant string, so their
                        // expansion state is stored in the same dictionary as the servers' IP
                        // keys.
                        InitializeOperatorSpace(cameraItem, c.Model.Id.ToStringInvariant());
                        serverLevel.Items.Add(cameraItem);
                        // Only PTZ cameras get preset child nodes; other cameras are leaves.
                        if (c.CameraType == CameraTypeEnum.PTZ)
                        {
                            c.Model.Presets.ForEach(p =>
                            {
                                cameraItem.Items.Add(new NTreeViewItem(CreatePresetItem(p, c))
                                {
                                    Expanded = false
                                }
                                );
                            });
                        }
                    });
                }
            });

            // Reached only when at least one group exists, even if every group was skipped for a
            // missing IP.
            sideBarContentPanel.VisibleIndex = CamerasIndex;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The first time a key is seen, false is stored and the item keeps the collapsed state it
        /// was created with; later builds restore the stored value. The handler then writes every
        /// expand or collapse back, so the state outlives this control.
        /// </summary>
        private void InitializeOperatorSpace(NTreeViewItem item, String key)
        {
            var treeview = ApplicationContext.Current.OperatorSpace.Video;

            if (!treeview.TreeViewItemExpandedState.ContainsKey(key))
            {
                treeview.TreeViewItemExpandedState.Add(key, false);
            }
            else
            {
                item.Expanded = treeview.TreeViewItemExpandedState[key];
            }

            item.ExpandedChanged += (a) =>
            {
                // Stores the new state in the dictionary and assigns the same value back to the
                // item.
                item.Expanded = treeview.TreeViewItemExpandedState[key] = item.Expanded;
            };
        }

        /// <summary>
        /// Builds drag data from the Tag of the node under the mouse. An IGrouping means a whole
        /// server, a camera view model means one camera, a view model for a view means a saved
        /// view, and a preset and camera tuple means a preset. Any other Tag still starts a drag,
        /// but with empty data.
        /// </summary>
        private void CameraItem_MouseDown(NMouseButtonEventArgs arg)
        {
            if (NDragDrop.CanRequestDragDrop())
            {
                var data = new NDataObject();
                // Populate a server data object
                if (arg.CurrentTargetNode.Tag is IGrouping<String, VideoCameraViewModel> serverPanel)
                {
                    var dataObject = new CVideoDataObject()
                    {
                        ServerName = serverPanel.Key,
                        VideoDataType = CVideoDataObject.DataType.VideoServer
                    };

                    data.SetData(CVideoDataObject.DataFormat, dataObject);
                }
                else if (arg.CurrentTargetNode.Tag is VideoCameraViewModel cameraPanel)
                {
                    var dataObject = InitializeCameraVideoData(cameraPanel);
                    data.SetData(CVideoDataObject.DataFormat, dataObject);
                }
                else if (arg.CurrentTargetNode.Tag is VideoViewFieldModel view)
                {

                    var dataObject = new CVideoDataObject()
                    {
                        ViewId = view.Id,
                        VideoDataType = CVideoDataObject.DataType.View
                    };

                    data.SetData(CVideoDataObject.DataFormat, dataObject);
                }
                else if (arg.CurrentTargetNode.Tag is ValueTuple<PresetModel, VideoCameraViewModel> presetItem)
                {
                    // A preset drag carries the full camera data, with the type changed to Preset
                    // and the preset's Index added.
                    var dataObject = InitializeCameraVideoData(presetItem.Item2);

                    dataObject.VideoDataType = CVideoDataObject.DataType.Preset;
                    dataObject.PresetIndex = presetItem.Item1.Index;
                    data.SetData(CVideoDataObject.DataFormat, dataObject);
                }

                NDragDrop.RequestDragDrop(new NDragDropSource(ENDragDropEffects.Move), data);
            }
        }

        private void AddPlayContextMenuMac(NMouseButtonEventArgs arg, CVideoDataObject dataObject)
        {
            var playMenuItem = new ContextMenuItemModel(SR.Play)
            {
                Icon = CImageBoxVariable.CreateImageBox(ImageType.Play),
                Enabled = ApplicationContext.Current.SmartService.Operator.VideoViewRight.HasFlag(AccessExtendedRights.View)
            };
            var contextMenuMac = new ContextMenuControl(new List<ContextMenuItemModelBase>() { playMenuItem });

            contextMenuMac.Click += (object o, ContextMenuEventArgs e) =>
            {
                if (OkClicked == null)
                {
                    ApplicationContext.Current.WindowManager.ShowError(SR.Error, SR.SelectLayoutMessage);
                    contextMenuMac.CloseContextMenu();
                    return;
                }

                OkClicked.Invoke(dataObject, arg);

                UnsubscribeOkClick();

                contextMenuMac.CloseContextMenu();
            };
            contextMenuMac.ShowContextMenuOnRightClick(arg);
        }

        /// <summary>
        /// Copies the camera's connection and display fields into a new data object. A null
        /// DvrLocalTimeToUtcDelta becomes 0. A null Preset becomes the default value of its type,
        /// converted to text. Ports are formatted with ToStringInvariant so they don't depend on
        /// culture. Id comes from the view model and PkCamera from Model.Id.
        /// </summary>
        public static CVideoDataObject InitializeCameraVideoData(VideoCameraViewModel camera)
        {
            return new CVideoDataObject()
            {
                VideoDataType = CVideoDataObject.DataType.Camera,
                CameraName = camera.CameraName,
                ServerName = camera.ServerName,
                Id = camera.Id,
                IsPTZCamera = camera.EnablePTZControls,
                CameraIcon = camera.CameraIcon,
                CameraNumber = camera.CameraNumber,
                CameraState = camera.CameraState,
                DvrLocalTimeToUtcDelta = camera.DvrLocalTimeToUtcDelta ?? 0,
                DescriptionPresetSequence = camera.DescriptionPresetSequence,
                DomainAddress = camera.DomainAddress,
                IpAddress = camera.IpAddress,
                CommPort = camera.CommPort.ToStringInvariant(),
                IpPort = camera.IpPort.ToStringInvariant(),
                SecureConnection = camera.SecureConnection,
                AlternateDomainAddress = camera.AlternateDomainAddress,
                AlternateIpAddress = camera.AlternateIpAddress,
                AlternateCommPort = camera.AlternateCommPort.ToStringInvariant(),
                AlternateIpPort = camera.AlternateIpPort.ToStringInvariant(),
                AlternateSecureConnection = camera.AlternateSecureConnection,
                LoginName = camera.LoginName,
                Online = camera.Online,
                Password = camera.Password,
                Preset = camera.Preset.GetValueOrDefault().ToString(),
                DvrVendor = camera.DvrVendor,
                WanMode = camera.WanMode,
                PkCamera = camera.Model.Id,
                ExtraInfo = camera.ExtraInfo
            };
        }

        private NLabel CreateServerItemLabel(IGrouping<String, VideoCameraViewModel> serverViewModelGroup)
        {
            // The Tag holds the whole group, which CameraItem_MouseDown uses to recognize a server
            // drag.
            var label = new CH4Label(serverViewModelGroup.Key)
            {
                Tag = serverViewModelGroup,
                TextWrapMode = ENTextWrapMode.NoWrap,
                Cursor = new NCursor(ENPredefinedCursor.Hand),
            };
            label.MouseDown += CameraItem_MouseDown;
            return label;
        }

        private NWidget CreateCameraItemPanel(VideoCameraViewModel viewModel)
        {
            var label = new CH5Label()
            {
                Tag = viewModel,
                Cursor = new NCursor(ENPredefinedCursor.Hand),
                TextWrapMode = ENTextWrapMode.NoWrap,
            };

            // A one-way binding keeps the label text in step with later changes to CameraName.
            this.Binding(viewModel, vm => vm.CameraName).On(label, w => w.Text).OneWay();

            label.MouseDown += CameraItem_MouseDown;

            return label;
        }

        private NWidget CreatePresetItem(PresetModel presetModel, VideoCameraViewModel viewModel)
        {
            // The Tag is a value tuple of the preset and its camera, so the drag can carry both
            // the camera data and the preset index.
            var presetLabel = new NLabel(presetModel.Description)
            {
                Tag = (presetModel, viewModel),
                TextWrapMode = ENTextWrapMode.NoWrap,
            };
            presetLabel.MouseDown += CameraItem_MouseDown;

            presetLabel.Cursor = new NCursor(ENPredefinedCursor.Hand);
            return presetLabel;
        }

        /// <summary>
        /// The label has no Tag and no MouseDown handler; clicks and drags are handled by the
        /// enclosing list box item, which holds the view model.
        /// </summary>
        private CH1Label CreateViewItems(VideoViewFieldModel viewFieldModel)
        {
            var viewLabel = new CH1Label(viewFieldModel.Description)
            {
                AllowDrop = true,
                AllowMouseCapture = true,
                AllowFocus = true,
                Cursor = new NCursor(ENPredefinedCursor.Hand),
                TextWrapMode = ENTextWrapMode.NoWrap,
            };
            return viewLabel;
        }

        /// <summary>
        /// Switches the visible page and marks the pressed section button active. If the chosen
        /// list has no items, the empty page shows instead, with text that matches the section. The
        /// choice is stored as DefaultSite: 1 for cameras, 2 for views.
        /// </summary>
        private void TopPanelButton_Click(NEventArgs arg)
        {
            if (arg.CurrentTargetNode is CSecondaryButton secondaryButton)
            {
                if (secondaryButton == camerasButton)
                {
                    emptyViews.Text = SR.NoCamera;
                    sideBarContentPanel.VisibleIndex = camerasTreeView.Items.Count > 0 ? CamerasIndex : EmptyIndex;
                    camerasButton.AddUserClass("Active");
                    viewsButton.RemoveUserClass("Active");
                    ApplicationContext.Current.OperatorSpace.Video.DefaultSite = 1;
                }
                else
                {
                    emptyViews.Text = SR.NoViews;
                    sideBarContentPanel.VisibleIndex = viewsListBox.Items.Count > 0 ? ViewsIndex : EmptyIndex;
                    viewsButton.AddUserClass("Active");
                    camerasButton.RemoveUserClass("Active");
                    ApplicationContext.Current.OperatorSpace.Video.DefaultSite = 2;

                }
            }
        }

        /// <summary>
        /// A DefaultSite of 0 or 1 opens cameras and 2 opens views; any other value leaves the
        /// current page as it is. Because DoClick goes through TopPanelButton_Click, a stored 0 is
        /// rewritten as 1.
        /// </summary>
        public void LoadOperatorSpace()
        {
            switch (ApplicationContext.Current.OperatorSpace.Video.DefaultSite)
            {
                case 0:
                case 1:
                    camerasButton.DoClick();
                    break;
                case 2:
                    viewsButton.DoClick();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// GetInvocationList returns a snapshot array, so removing handlers inside the loop does
        /// not disturb the loop.
        /// </summary>
        public void UnsubscribeOkClick()
        {
            if (OkClicked != null)
            {
                var handlerList = OkClicked?.GetInvocationList();
                foreach (var method in handlerList)
                {
                    OkClicked -= (EventHandler<NMouseButtonEventArgs>)method;
                }
            }
        }

        /// <summary>
        /// The handler is wrapped in a new lambda, so `-=` with cameraEventMethod would not remove
        /// it; UnsubscribeOkClick is the way to clear it.
        /// </summary>
        public void SubscribeOkClick(EventHandler<NMouseButtonEventArgs> cameraEventMethod)
        {
            OkClicked += (o, e) => cameraEventMethod(o, e);
        }

        public override NWidget GetWidget()
        {
            return mainUserPanel;
        }

        /// <summary>
        /// Cameras load before views, and LoadOperatorSpace runs after both, so the page switch can
        /// see whether each list has items. IsBusy shows the loader while this runs.
        /// </summary>
        public override async void Created()
        {
            IsBusy = true;
            await PopulateCameraList();

            await PopulateViewListBox(false);
            LoadOperatorSpace();
            IsBusy = false;
        }

        #endregion

        #region Component Initialization

        /// <summary>
        /// The order matters. mainPanel must exist before the top section and content panel are
        /// added to it, the content panel must exist before its children, and emptyViews must exist
        /// before InitializeCameraList sets its text. The order in which the children are added
        /// also fixes the page indices.
        /// </summary>
        private void InitializeComponents()
        {
            InitializeSideBar();
            InitializeTopSection();
            InitializeSideBarContentPanel();
            InitializeEmptyViewsPanel();
            InitializeCameraList();
            InitializeViewList();
        }

        private void InitializeCameraList()
        {
            // CAMERA:
            camerasTreeView = new CTreeView
            {
                AllowFocus = false,
                HScrollMode = ENScrollMode.Never,
            };

            // Resets the empty label to the camera message, matching the camera section that
            // starts active.
            emptyViews.Text = SR.NoCamera;
            sideBarContentPanel.Add(camerasTreeView);
        }

        private void InitializeViewList()
        {
            // VIEW:
            viewsListBox = new NListBox
            {
                AllowDrop = true,
                AllowFocus = true,
                AllowMouseCapture = true,
                HScrollMode = ENScrollMode.Never,
                UserClass = "ListBoxSideBar"
            };

            sideBarContentPanel.Add(viewsListBox);
        }

        private void InitializeEmptyViewsPanel()
        {
            emptyViews = new CH3Label(SR.NoCamera)
            {
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Top,
                TextAlignment = ENContentAlignment.TopCenter,
            };
            emptyViews.AddUserClass("Italic");
            sideBarContentPanel.Add(emptyViews);
        }

        private void InitializeSideBarContentPanel()
        {
            // SIDEBAR CONTENTS:
            sideBarContentPanel = new NSingleVisiblePanel();
            mainPanel.Add(sideBarContentPanel);
        }

        private void InitializeSideBar()
        {
            // FirstLast fit mode applies to the first child, the top section, and the last child,
            // the content panel.
            mainPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                FitMode = ENStackFitMode.FirstLast,
                VerticalPlacement = ENVerticalPlacement.Fill,
                UserClass = "AutoCompleteSideBar"
            };
            mainPanel.AddUserClass("VideoSideBar");

            // MAIN PANEL:
            mainUserPanel = new NUserPanel();
            mainUserPanel.Add(mainPanel);
            // These expressions size the user panel to its child's desired size, and the lines
            // below make mainPanel fill its parent.
            mainUserPanel.SetFx(NBoxElement.PreferredHeightProperty, "$FirstChild.DesiredHeight");
            mainUserPanel.SetFx(NBoxElement.PreferredWidthProperty, "$FirstChild.DesiredWidth");

            mainPanel.SetFx(NBoxElement.WidthProperty, "$Parent.Width");
            mainPanel.SetFx(NBoxElement.HeightProperty, "$Parent.Height");
        }

        private void InitializeTopSection()
        {
            var cameraLabel = new NLabel(SR.Camera)
            {
                TextWrapMode = ENTextWrapMode.None,
                TextAlignment = ENContentAlignment.MiddleCenter,
                VerticalPlacement = ENVerticalPlacement.Fill
            };

            var viewsLabel = new NLabel(SR.Views)
            {
                TextWrapMode = ENTextWrapMode.None,
                TextAlignment = ENContentAlignment.MiddleCenter,
                VerticalPlacement = ENVerticalPlacement.Fill
            };

            camerasButton = new CSectionButton(cameraLabel);
            viewsButton = new CSectionButton(viewsLabel);
            var topPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalSpacing = 15,
                UserClass = "SideTopBar"
            };
            topPanel.Add(camerasButton);
            topPanel.Add(viewsButton);
            mainPanel.Add(topPanel);

            // The cameras button starts active, which matches LoadOperatorSpace's default choice
            // of the camera page.
            camerasButton.AddUserClass("Active");
        }

        #endregion
    }
}
