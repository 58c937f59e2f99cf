/*
 * Shows the progress of one camera video export in a tab view, with a loading image, a message
 * naming the export file and a footer with Cancel and Finish buttons. The constructor builds the
 * widgets and starts the export at once through the CameraManager. The manager's completion and
 * error callbacks replace the loader with a result message and swap Cancel for Finish. Both
 * buttons raise ClosedView, and they cancel the export first if it is still running.
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using Renvenor.Entrapass.Web.UI.Operation.Video.VideoContent.VideoExport;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Operation.Video.VideoContent
{
    [ExcludeFromCodeCoverage]
    public class VideoExportView : TabViewBase
    {
        private VideoCameraViewModel viewModel;
        /// <summary>
        /// Last segment after a backslash, so "dir\\clip.avi" gives "clip.avi". A name without a
        /// backslash is kept whole.
        /// </summary>
        private string fileName;
        private NStackPanel mainPanel;
        private NImageBox loadingImageBox;
        private NLabel descriptionLabel;
        private NDockPanel footerPanel;
        private NButton cancelButton;
        private NButton finishButton;

        public event EventHandler<VideoExportEventArg> ClosedView;
        /// <summary>
        /// Set when the export starts and cleared once a result or start failure is reported. While
        /// it is set, closing cancels the export.
        /// </summary>
        public bool IsExporting { get; set; }

        public VideoExportView( VideoCameraViewModel viewModel )
            : base( "VideoExportView" )
        {
            this.IsScrollable = false;
            this.viewModel = viewModel;
            this.fileName = viewModel.ExportVideoFileName.Split( new char[] { '\\' } ).Last();
            this.InitializeComponents();
            // Export starts inside the constructor, before any caller can subscribe to ClosedView.
            this.ExportVideo();
        }

        public void ExportVideo()
        {
            this.IsExporting = true;
            try
            {
                // Success and failure are reported later through callbacks. Exceptions thrown
                // here, while the export starts, close the view right away, or are shown in the
                // view when nothing listens for its closing yet.
                ApplicationContext.Current.CameraManager.ExportVideo( this.viewModel, this.ExportVideoCompleted, ExportVideoError );
            }
            catch( FormatException )
            {
                // Cancels the partly started export before reporting. A FormatException gets the
                // format-not-supported message, and any other exception gets the generic failure
                // message.
                ApplicationContext.Current.CameraManager.CancelVideoExport( this.viewModel );
                var input = new VideoExportEventArg
                {
                    Title = SR.PlaybackExportFormatNotSupportedTitle,
                    Message = SR.PlaybackExportFormatNotSupportedDescription
                };
                this.ReportExportStartFailure( input );
            }
            catch( Exception )
            {
                ApplicationContext.Current.CameraManager.CancelVideoExport( this.viewModel );
                var input = new VideoExportEventArg
                {
                    Title = SR.PlaybackExportFailedTitle,
                    Message = SR.PlaybackExportFailedDescription
                };
                this.ReportExportStartFailure( input );
            }
        }

        public void ExportVideoCompleted()
        {
            ShowExacqExportMessage( SR.VideoPlaybackExportSuccessDescription );
        }

        public void ExportVideoError()
        {
            ShowExacqExportMessage( SR.NoDataAvailable );
        }

        private void ReportExportStartFailure( VideoExportEventArg input )
        {
            this.IsExporting = false;
            // Copied into a local so the null check and the call use the same delegate. With no
            // subscriber, the message is shown in the view. Otherwise only the event is raised,
            // and the view is left unchanged.
            var handler = ClosedView;
            if( handler == null )
            {
                ShowExacqExportMessage( input.Message );
            }
            else
            {
                handler( this, input );
            }
        }

        private void ShowExacqExportMessage( string description )
        {
            this.IsExporting = false;
            this.loadingImageBox.Visibility = ENVisibility.Collapsed;
            this.descriptionLabel.Margins = new NMargins( 0, 60, 0, 0 );
            // description is formatted with the file name as its only argument.
            this.descriptionLabel.Text = string.Format( description, this.fileName );
            this.descriptionLabel.TextWrapMode = ENTextWrapMode.Single;
            // The export has ended, so Cancel gives way to Finish.
            this.cancelButton.Visibility = ENVisibility.Collapsed;
            this.finishButton.Visibility = ENVisibility.Visible;
        }

        private void FinishButton_Click( NEventArgs arg )
        {
            // Cancels only while the export is still in progress, then raises ClosedView with an
            // empty argument.
            if( this.IsExporting )
            {
                ApplicationContext.Current.CameraManager.CancelVideoExport( this.viewModel );
            }

            ClosedView?.Invoke( this, VideoExportEventArg.Empty );
        }

        public override NWidget GetCenterWidget()
        {
            return this.mainPanel;
        }

        public override NWidget GetBottomWidget()
        {
            return this.footerPanel;
        }

        private void InitializeComponents()
        {
            this.InitializeLoadingImage();
            this.InitializeFooter();
            // The label starts with the in-progress message, which ShowExacqExportMessage later
            // replaces.
            this.descriptionLabel = new NLabel( string.Format( SR.VideoPlaybackExportingDescription, this.fileName ) );
            this.descriptionLabel.TextAlignment = ENContentAlignment.MiddleCenter;
            this.descriptionLabel.TextWrapMode = ENTextWrapMode.Single;
            this.mainPanel = new NStackPanel
            {
                Direction = ENHVDirection.Vertical,
                UserClass = "PlayBackExportVideo"
            };
            this.mainPanel.Add( this.loadingImageBox );
            this.mainPanel.Add( this.descriptionLabel );
        }

        private void InitializeLoadingImage()
        {
            var loadingImage = new NImage( new NEmbeddedResourceImageSource( new NEmbeddedResourceRef( CResources.RIMG_Loading_Loader_gif ), pixelSize: 0, autoSaveChanges: true ) );
            this.loadingImageBox = new NImageBox( loadingImage );
        }

        private void InitializeFooter()
        {
            this.cancelButton = new NButton( SR.Cancel );
            this.finishButton = new NButton( SR.Finish );
            // Finish stays hidden until a result is shown. Cancel and Finish share one click
            // handler.
            this.finishButton.Visibility = ENVisibility.Collapsed;
            this.finishButton.Click += this.FinishButton_Click;
            this.cancelButton.Click += this.FinishButton_Click;
            this.footerPanel = new NDockPanel
            {
                UserClass = "Footer"
            };
            this.footerPanel.Add( this.cancelButton, ENDockArea.Right );
            this.footerPanel.Add( this.finishButton, ENDockArea.Right );
        }
    }
}
