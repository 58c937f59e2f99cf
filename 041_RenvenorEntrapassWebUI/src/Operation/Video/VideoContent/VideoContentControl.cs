/*
 * Hosts the current camera layout widget in a single-visible panel. That panel and a centred fade
 * panel sit inside a user panel, which GetWidget hands to the parent view. When the view model's
 * CurrentLayoutWidget changes, the layout is populated and the old widget is swapped for the new
 * one. Dropping a camera, preset or view data object onto the panel launches the cameras through
 * the CameraManager. Starting a fade subscribes Window_KeyDown to the owner window, and pressing
 * F11 then leaves full screen and unsubscribes it. UpdateLayout sizes both panels to a 16:9 box.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;

using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls.FadeControl;
using Renvenor.Entrapass.Web.UI.Operation.Video.VideoLayout;
using Renvenor.Entrapass.Web.UI.PlatformDependent;
using Renvenor.Entrapass.Web.UI.Resources;
using static Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.CalraNia.Constant;

using VideoLayout = Renvenor.Entrapass.Web.UI.Operation.Video.VideoLayout;

namespace Renvenor.Entrapass.Web.UI.Operation.Video.VideoContent
{
    /// <summary>
    /// this a custom control for holding/displaying single camera layout
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class VideoContentControl : ControlBase
    {
        /// <summary>
        /// Height over width of a 16:9 frame, since 9 / 16 = 0.5625.
        /// </summary>
        private const double ratio = 0.5625;
        private VideoViewModel viewModel;
        private NSingleVisiblePanel mainPanel;
        private NUserPanel contentContainer;
        private FadePanelControl fadePanelControl;

        public VideoContentControl( VideoViewModel viewModel )
        {
            this.viewModel = viewModel;
            this.viewModel.PropertyChanged += ViewModel_PropertyChanged;
            this.InitializeComponents();
        }
        public EventHandler<NKeyEventArgs> KeyDown { get; set; }

        /// <summary>
        /// Acts only while the view is in the Resume or Created state and the key is F11. It undoes
        /// full screen: it cancels the fade, resets each active camera to the default screen state
        /// with content visible unless its type is Empty, hides the fade panel, then restores and
        /// re-lays out the view. It removes itself from the window's KeyDown, pairing with the
        /// subscription added in the FadeStarted handler, so F11 is ignored until the next fade
        /// starts.
        /// </summary>
        public void Window_KeyDown( NKeyEventArgs arg )
        {
            if( View.State == ContentWidgetState.Resume || View.State == ContentWidgetState.Created )
            {
                if( arg.Key.Code == ENKeyCode.F11 )
                {
                    this.fadePanelControl.CancelAnimation();
                    this.viewModel.ActiveCameraViewModelList.ForEach( c =>
                    {
                        c.ScreenState = CameraScreenState.Default;
                        c.IsContentVisible = c.CameraType != CameraTypeEnum.Empty;
                    } );
                    this.fadePanelControl.MainPanelVisibility = ENVisibility.Collapsed;

                    if( View is VideoView view )
                    {
                        view.RestoreView();
                        view.LayoutUpdate();
                    }

                    this.mainPanel.OwnerWindow.KeyDown -= this.Window_KeyDown;
                }
            }
        }

        private void MainPanel_MouseUp( NMouseButtonEventArgs arg )
        {
            // Resets the cursor to the default arrow when a mouse button is released over the
            // panel.
            this.mainPanel.Cursor = new NCursor( ENPredefinedCursor.Default );
        }

        protected override void Dispose( bool disposing )
        {
            base.Dispose( disposing );
        }

        public void FadeOut()
        {
            // The fade panel must be made visible before FadeOut is called on it. Its FadeStarted
            // event then hooks F11 handling.
            this.fadePanelControl.MainPanelVisibility = ENVisibility.Visible;
            this.fadePanelControl.FadeOut( TimeSpan.FromSeconds( 1.5 ), TimeSpan.FromSeconds( 1.0 ) );
        }

        private void ViewModel_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            if( e.PropertyName == nameof( this.viewModel.CurrentLayoutWidget ) )
            {
                // Clears the previous widget so the panel holds only one layout at a time.
                this.mainPanel.RemoveAllChildren();

                // Populate the layout before adding the widget. This way the widget is already populated and you do not have two widgets when drag and dropping.
                switch( this.viewModel.CurrentLayoutControl )
                {
                    // Only these nine layout types are populated here. Any other control type is
                    // added without being populated.
                    case VideoLayout.Camera1Layout layout1:
                        layout1.PopulateLayout();
                        break;
                    case VideoLayout.Camera4Layout layout4:
                        layout4.PopulateLayout();
                        break;
                    case VideoLayout.Camera6Layout layout6:
                        layout6.PopulateLayout();
                        break;
                    case VideoLayout.Camera7Layout layout7:
                        layout7.PopulateLayout();
                        break;
                    case VideoLayout.Camera8Layout layout8:
                        layout8.PopulateLayout();
                        break;
                    case VideoLayout.Camera9Layout layout9:
                        layout9.PopulateLayout();
                        break;
                    case VideoLayout.Camera10Layout layout10:
                        layout10.PopulateLayout();
                        break;
                    case VideoLayout.Camera13Layout layout13:
                        layout13.PopulateLayout();
                        break;
                    case VideoLayout.Camera16Layout layout16:
                        layout16.PopulateLayout();
                        break;
                }

                // Detaches the widget from any earlier parent before adding it here.
                this.viewModel.CurrentLayoutWidget.RemoveFromParent();
                this.mainPanel.Add( this.viewModel.CurrentLayoutWidget );
            }
        }

        private void OnDragOverVideoContentTarget( NDragActionEventArgs args )
        {
            // Only drags carrying a video data object are accepted. Checks run in order Copy,
            // Link, Move, and the first allowed one wins. For example, with Alt pressed and
            // AllowedEffect Copy|Move, Link is not allowed, so the result is Move.
            if( args.DataObject.ContainsData( CVideoDataObject.DataFormat ) )
            {
                // Non-short-circuit & on two bools: Copy is chosen only when the default command
                // key is pressed and Copy is among the allowed effects.
                if( NKeyboard.DefaultCommandPressed & ( (int)args.AllowedEffect & (int)ENDragDropEffects.Copy ) == (int)ENDragDropEffects.Copy )
                {
                    args.Effect = ENDragDropEffects.Copy;
                    return;
                }
                if( NKeyboard.AltPressed & ( (int)args.AllowedEffect & (int)ENDragDropEffects.Link ) == (int)ENDragDropEffects.Link )
                {
                    args.Effect = ENDragDropEffects.Link;
                    return;
                }
                if( ( (int)args.AllowedEffect & (int)ENDragDropEffects.Move ) != 0 )
                {
                    args.Effect = ENDragDropEffects.Move;
                    return;
                }
            }
            // Anything else, including a video drag that allows none of the three effects, is
            // refused.
            args.Effect = ENDragDropEffects.None;
        }

        private async void MainPanel_DragDrop( NDragActionEventArgs arg )
        {
            // The cast assumes the drop carries the video data format, which the DragOver handler
            // requires before allowing an effect.
            var dataModel = (CVideoDataObject)arg.DataObject.GetData( CVideoDataObject.DataFormat );

            // Clears the event time of every current live camera before new cameras are launched.
            foreach( var disableCS in this.viewModel.CurrentLiveCameraViewModelList )
                disableCS.EventTime = null;

            switch( dataModel.VideoDataType )
            {
                // A preset comes with its camera's data: the camera is shown as a dropped camera,
                // then moved to the preset.
                case CVideoDataObject.DataType.Preset:
                case CVideoDataObject.DataType.Camera:
                    // The cameras of the dropped item's server. The vendor check below looks only
                    // at the first of them.
                    var fileteredCameraModelList = this.viewModel.CameraViewModelList.Where( c => c.ServerName == dataModel.ServerName );
                    var count = fileteredCameraModelList.Count();
                    // With no matching cameras the check is skipped, and an empty list is
                    // launched.
                    if( count > 0 )
                    {
                        // DvrVendor is compared as the decimal string of the vendor enum's int
                        // value. Any vendor other than HDVR or NVR shows an error, and the break
                        // leaves the switch before launch, layout population or preset handling.
                        if( fileteredCameraModelList.FirstOrDefault().DvrVendor != Convert.ToInt32( VideoVendorType.HDVR ).ToString() && fileteredCameraModelList.FirstOrDefault().DvrVendor != Convert.ToInt32( VideoVendorType.NVR ).ToString() )
                        {
                            ApplicationContext.Current.WindowManager.ShowError( SR.Error, SR.VideoNotSupported );
                            break;
                        }
                    }

                    {
                        // Numbers the current live cameras' panes 0, 1, 2, … in list order and
                        // copies the header's on-screen-display checkbox onto each one.
                        this.viewModel.ActiveCameraViewModelList = fileteredCameraModelList.ToList();
                        var index = 0;
                        this.viewModel.CurrentLiveCameraViewModelList.ForEach( c =>
                        {
                            c.EnableOnScreenDisplay = this.viewModel.HeaderViewModel.IsOnScreenDisplayChecked;
                            c.PaneIndex = index++;
                        } );
                    }

                    try
                    {
                        // A vendor-API-not-installed error opens the warning and options. Other
                        // video API errors are swallowed, a missing component shows its modal, and
                        // any other exception is rethrown out of this async void handler.
                        ApplicationContext.Current.CameraManager.Launch( this.viewModel.CurrentLiveCameraViewModelList, this.viewModel.DvrModelList.ToList() );
                    }
                    catch( Exception ex )
                    {
                        switch( ex )
                        {
                            case IVideoApiException videoException:
                                if( videoException.Status == VideoApiStatus.VERROR_VENDOR_API_NOT_INSTALLED )
                                    this.viewModel.ShowWarningAndOpenOptions();
                                break;
                            case ComponentDoesNotExistException _:
                                ApplicationContext.Current.WindowManager.ShowComponentDoesNotExistModal();
                                break;
                            default:
                                throw;
                        }
                    }

                    ( (VideoView)this.View ).EnableHeaderButtons( true );
                    // Runs after launch, even when launch failed with a handled error.
                    this.viewModel.CurrentLayoutControl.PopulateLayout();
                    if( dataModel.VideoDataType == CVideoDataObject.DataType.Preset )
                    {
                        // An NVR takes the camera's zero-based number, as its PTZ moves do; an HDVR
                        // the camera's id on the recorder.
                        if( dataModel.DvrVendor == Convert.ToInt32( VideoVendorType.NVR ).ToString() )
                            await ApplicationContext.Current.CameraManager.ADPresetOperation( CameraCommands.RunPreset, dataModel.CameraNumber - 1, dataModel.IpAddress, int.Parse( dataModel.PresetIndex ) );
                        else
                            ApplicationContext.Current.CameraManager.SetExacqCameraPreset( dataModel.ExtraInfo, dataModel.PresetIndex, dataModel.IpAddress );
                    }
                    break;

                case CVideoDataObject.DataType.View:
                    try
                    {
                        // Loads the saved view's cameras before launching them. Launch then reuses
                        // the existing screens instead of starting new ones.
                        await this.viewModel.GetDisplayView( dataModel.ViewId, this.CancellationToken );
                        ApplicationContext.Current.CameraManager.Launch( this.viewModel.CurrentLiveCameraViewModelList, this.viewModel.DvrModelList.ToList(), useExitingScreens: true );
                    }
                    catch( InvalidOperationException )
                    {
                        // The user closed the window.
                    }
                    catch( Exception ex )
                    {
                        switch( ex )
                        {
                            case IVideoApiException videoException:
                                if( videoException.Status == VideoApiStatus.VERROR_VENDOR_API_NOT_INSTALLED )
                                    this.viewModel.ShowWarningAndOpenOptions();
                                break;
                            case ComponentDoesNotExistException _:
                                ApplicationContext.Current.WindowManager.ShowComponentDoesNotExistModal();
                                break;
                            default:
                                throw;
                        }
                    }

                    // Runs whether the view loaded or the window was closed.
                    this.viewModel.CurrentLayoutControl.PopulateLayout();
                    break;
            }
        }

        public override NWidget GetWidget()
        {
            return this.contentContainer;
        }

        private void InitializeComponents()
        {
            // The fade control must exist before contentContainer is built, because its widget is
            // added there.
            InitializeFadeControl();
            this.mainPanel = new NSingleVisiblePanel();
            // The layout widget is detached from any earlier parent before the main panel takes
            // it.
            this.viewModel.CurrentLayoutControl.GetWidget().RemoveFromParent();
            this.mainPanel.Add( this.viewModel.CurrentLayoutControl.GetWidget() );

            // The formulas pin both panels to the top-left of their parent and size them to the
            // parent's width and height.
            this.mainPanel.SetFx( NWidget.XProperty, "0.0" );
            this.mainPanel.SetFx( NWidget.YProperty, "0.0" );
            this.mainPanel.SetFx( NWidget.WidthProperty, "$Parent.Width" );
            this.mainPanel.SetFx( NWidget.HeightProperty, "$Parent.Height" );

            this.contentContainer = new NUserPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Left,
                VerticalPlacement = ENVerticalPlacement.Top
            };

            this.contentContainer.SetFx( NWidget.XProperty, "0.0" );
            this.contentContainer.SetFx( NWidget.YProperty, "0.0" );
            this.contentContainer.SetFx( NWidget.WidthProperty, "$Parent.Width" );
            this.contentContainer.SetFx( NWidget.HeightProperty, "$Parent.Height" );
            this.contentContainer.Add( this.mainPanel );
            this.contentContainer.Add( this.fadePanelControl.GetWidget() );

            // Minimum size is 16:9: 1075 × 0.5625 = 604.6875.
            this.mainPanel.MinWidth = 1075;
            this.mainPanel.MinHeight = 604.6875; // 1075 * ratio

            // DragOver decides the allowed effect, and DragDrop acts on the dropped data.
            this.mainPanel.DragOver += this.OnDragOverVideoContentTarget;
            this.mainPanel.DragDrop += this.MainPanel_DragDrop;
            this.mainPanel.MouseUp += this.MainPanel_MouseUp;
            // Each fade start adds a KeyDown subscription, and Window_KeyDown removes one when F11
            // is handled.
            this.fadePanelControl.FadeStarted += ( s, e ) =>
            {
                this.mainPanel.OwnerWindow.KeyDown += new Function<NKeyEventArgs>( this.Window_KeyDown );
            };
        }

        /// <summary>
        /// Fits the panels into the largest 16:9 box that the available area allows.
        /// </summary>
        public void UpdateLayout()
        {
            var parentWidth = this.View.GetWidget().Width;
            var parentHeight = this.View.GetWidget().Height;
            double tempWidth, tempHeight;
            // With any live camera in full screen, the whole parent area is used. Otherwise the
            // left side bar's and top widget's minimum sizes are subtracted, which requires the
            // view to be a TabViewBase.
            if( this.viewModel.CurrentLiveCameraViewModelList.Any( v => v.ScreenState == CameraScreenState.FullScreen ) )
            {
                tempWidth = parentWidth;
                tempHeight = parentHeight;
            }
            else
            {
                var view = (Tabs.TabViewBase)this.View;
                tempWidth = parentWidth - view.GetLeftSideBarWidget().MinWidth;
                tempHeight = parentHeight - view.GetTopWidget().MinHeight;
            }

            // With zero width and positive height the ratio is infinite, so the first branch runs
            // and sets both sizes to 0.
            var tempRatio = tempHeight / tempWidth;

            // The area is taller than 16:9, so width is kept and height is derived. For example,
            // 1600 × 1000 gives a ratio of 0.625, and the result is 1600 × 900.
            if( tempRatio > ratio + 0.0010 )
            {
                this.mainPanel.PreferredWidth = tempWidth;
                this.contentContainer.PreferredWidth = tempWidth;

                this.mainPanel.PreferredHeight = this.mainPanel.PreferredWidth * ratio;
                this.contentContainer.PreferredHeight = this.contentContainer.PreferredWidth * ratio;
            }
            else
                if( tempRatio < ratio - 0.0010 )
            {
                this.mainPanel.PreferredHeight = tempHeight;
                this.contentContainer.PreferredHeight = tempHeight;

                // Within ±0.001 of 0.5625 neither branch runs, and the previous preferred sizes
                // stay.
                this.mainPanel.PreferredWidth = this.mainPanel.PreferredHeight * ( 16 / 9.0 );
                this.contentContainer.PreferredWidth = this.contentContainer.PreferredHeight * ( 16 / 9.0 );
            }
        }

        private void InitializeFadeControl()
        {
            // The formulas centre the fade panel: its X is half the parent's width minus half its
            // own width, and Y likewise.
            this.fadePanelControl = this.CreateControl( () => new FadePanelControl( SR.FullscreenExit ) );
            this.fadePanelControl.GetWidget().SetFx( "X", "$Parent.Width/2 - Width/2" );
            this.fadePanelControl.GetWidget().SetFx( "Y", "$Parent.Height/2 - Height/2" );
        }
    }
}
