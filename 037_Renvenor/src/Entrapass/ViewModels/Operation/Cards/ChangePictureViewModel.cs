/*
 * Lets the user pick a card picture from the default webcam or from an image file, and hands it
 * back as a JPEG when saving. The constructor registers the ImageTools decoders and starts the
 * webcam. A webcam capture reaches TelerikImage through CaptureImageCompleted, and a chosen file
 * reaches it through SetImage. TelerikImage is the state that every path shares, and
 * SaveImageEnabled and CanSave are derived from it. Saving exports TelerikImage to BMP, reloads it
 * with ImageTools, resizes it, encodes it as JPEG and closes the window with the result. Saving or
 * cancelling calls StopWebcam, which nulls the capture source, so after that every method that
 * depends on the capture source does nothing.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ImageTools;
using ImageTools.IO.Bmp;
using ImageTools.IO.Gif;
using ImageTools.IO.Jpeg;
using Indeed.Commands;
using Indeed.Services;
using Indeed.Utils;
using Telerik.Windows.Media.Imaging.FormatProviders;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.ImageTools;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;


namespace Renvenor.Entrapass.ViewModels.Operation.Cards
{
    public class ChangePictureViewModel : ChildWindowViewModelBase
    {
        #region Private variables

        /// <summary>
        /// Webcam source shared by StartWebcam, StopWebcam and the commands. StopWebcam sets it to
        /// null, and each user checks for null before using it.
        /// </summary>
        private CaptureSource capture;
        /// <summary>
        /// Backing field for Stream, which is read inside the UI-thread action that its setter
        /// schedules.
        /// </summary>
        private MemoryStream stream;
        /// <summary>
        /// Created only by the constructor that takes a picture, and reused for every
        /// OpenFileCommand run so its filter settings persist.
        /// </summary>
        private readonly OpenFileDialog openFileDialog;
        /// <summary>
        /// StartWebcam assigns this field directly rather than through Video, so replacing the
        /// brush there raises no change notification.
        /// </summary>
        private VideoBrush video;
        /// <summary>
        /// Result handed to ConfirmAndCloseCommand. It is reset to null at construction and set
        /// only while saving.
        /// </summary>
        private Business.Models.DataFileInfo cardPicture;
        /// <summary>
        /// Extension of the last opened file, used only to choose between the ImageTools
        /// transcoding path and the direct path.
        /// </summary>
        private string fileExtenstion;

        #endregion

        #region Public properties

        /// <summary>
        /// Emits whenever SaveImageEnabled or TelerikImage reports a change, mapping each to
        /// whether an image exists. StartWith(false) keeps saving disabled until the first
        /// notification arrives.
        /// </summary>
        public IObservable<bool> CanSave
        {
            get
            {
                return this.ObserveProperties(() => this.SaveImageEnabled, () => this.TelerikImage)
                           .Select(_ => TelerikImage != null && SaveImageEnabled)
                           .StartWith(false);
            }
        }

        public string WindowTitle
        {
            get { return this.GetValue(() => this.WindowTitle); }

            set { this.SetValue(() => this.WindowTitle, value); }
        }

        public string HelpKey
        {
            get { return this.GetValue(() => this.HelpKey); }
            set { this.SetValue(() => this.HelpKey, value); }
        }


        /// <summary>
        /// Queries the capture devices on every read, so each read returns a new collection.
        /// </summary>
        public ObservableCollection<VideoCaptureDevice> Cameras
        {
            get
            {
                return CaptureDeviceConfiguration.GetAvailableVideoCaptureDevices().ToObservableCollection();
            }
        }

        /// <summary>
        /// Reading the brush restarts the webcam when the brush has no source name yet, such as the
        /// fresh brush that StartWebcam created.
        /// </summary>
        public VideoBrush Video
        {
            get
            {
                if (string.IsNullOrEmpty(video.SourceName))
                    StartWebcam();

                return video;
            }
            set
            {
                video = value;
                NotifyPropertyChanged("Video");
            }
        }

        public MemoryStream Stream
        {
            get
            {
                return stream;
            }

            // The decode runs later on the UI thread and reads the Stream property then, so it
            // uses whatever stream is stored when the dispatched action runs. It then shows the
            // image by setting ImageVisible.
            set
            {
                stream = value;
                Deployment.Current.Dispatcher.BeginInvoke(() =>
                {
                    var bitmapImage = new BitmapImage();
                    bitmapImage.SetSource(Stream);

                    TelerikImage = new Telerik.Windows.Media.Imaging.RadBitmap(bitmapImage);
                    ImageVisible = true;
                });
            }
        }

        public Telerik.Windows.Media.Imaging.RadBitmap TelerikImage
        {
            get { return this.GetValue(() => this.TelerikImage); }

            // SaveImageEnabled has no store of its own, so this setter raises its notification by
            // hand whenever the image changes.
            set
            {
                this.SetValue(() => this.TelerikImage, value);
                this.NotifyPropertyChanged("SaveImageEnabled");
            }
        }

        public bool ImageVisible
        {
            get { return this.GetValue(() => this.ImageVisible); }

            set { this.SetValue(() => this.ImageVisible, value); }
        }

        /// <summary>
        /// True exactly when an image is loaded, from the camera, a file or the picture passed to
        /// the constructor.
        /// </summary>
        public bool SaveImageEnabled
        {
            get
            {
                return TelerikImage != null;
            }
        }

        public bool CaptureEnabled
        {
            get { return this.GetValue(() => this.CaptureEnabled); }

            set { this.SetValue(() => this.CaptureEnabled, value); }
        }

        public double AvailableWidth
        {
            get { return this.GetValue(() => this.AvailableWidth); }

            set { this.SetValue(() => this.AvailableWidth, value); }
        }

        public double AvailableHeight
        {
            get { return this.GetValue(() => this.AvailableHeight); }

            set { this.SetValue(() => this.AvailableHeight, value); }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Leaves the capture source, the brush and the file dialog unset.
        /// </summary>
        public ChangePictureViewModel()
        {
        }

        /// <summary>
        /// The decoders are added to ImageTools' static decoder list, which ExtendedImage.SetSource
        /// uses when saving and when transcoding BMP or GIF files.
        /// </summary>
        public ChangePictureViewModel(Business.Models.DataFileInfo picture)
        {
            // Add in decoders
            ImageTools.IO.Decoders.AddDecoder<JpegDecoder>();
            ImageTools.IO.Decoders.AddDecoder<BmpDecoder>();
            ImageTools.IO.Decoders.AddDecoder<GifDecoder>();

            // The webcam starts before the initial image is assigned, so a picture passed in is
            // shown even while the camera is running.
            InitWebCam();

            // Shows the existing card picture when it has a stream, which also enables saving
            // straight away.
            TelerikImage = picture != null && picture.Stream != null
                               ? new Telerik.Windows.Media.Imaging.RadBitmap(picture.Stream)
                               : null;
            openFileDialog = new OpenFileDialog
            {
                Filter = "Image Files (*.jpeg, *.gif, *.png, *.bmp)|*.jpeg;*.jpg;*.gif;*.png;*.bmp",
                FilterIndex = 1,
                Multiselect = false
            };
            cardPicture = null;
        }
        #endregion

        #region Private functions

        /// <summary>
        /// Subscribes to CaptureImageCompleted before the source starts, so the first asynchronous
        /// capture is received.
        /// </summary>
        private void InitWebCam()
        {
            capture = new CaptureSource();
            Video = new VideoBrush();

            if (capture != null)
                capture.CaptureImageCompleted += CaptureImageCompleted;

            StartWebcam();
        }

        #endregion

        #region Commands

        public ICommand StartCommand
        {
            get
            {

                return this.CommandProvider.Get(
                    "StartCommand",
                    builder => builder.Execute(StartWebcam));
            }
        }

        /// <summary>
        /// Stops the camera but keeps the capture source, so StartCommand can restart it.
        /// StopWebcam, by contrast, discards the source.
        /// </summary>
        public ICommand StopCommand
        {
            get
            {
                return this.CommandProvider.Get(
                    "StopCommand",
                    builder => builder.Execute(() =>
                                               {
                                                   CameraCaptureEnabled = false;
                                                   CaptureEnabled = false;
                                                   if (capture != null)
                                                       capture.Stop();
                                               }));
            }
        }

        public bool CameraCaptureEnabled
        {
            get { return this.GetValue(() => this.CameraCaptureEnabled); }
            // SetValue is followed by an explicit change notification for the same property.
            set
            {
                this.SetValue(() => this.CameraCaptureEnabled, value);
                this.NotifyPropertyChanged("CameraCaptureEnabled");
            }
        }

        /// <summary>
        /// Runs only while the camera is in the Started state. The frame arrives later in
        /// CaptureImageCompleted, so the notification raised here still reflects the previous
        /// image. The TelerikImage setter raises it again once the frame arrives.
        /// </summary>
        public ICommand CaptureCommand
        {
            get
            {
                return this.CommandProvider.Get(
                    "CaptureCommand",
                    builder => builder.Execute(() =>
                                               {
                                                   if (capture != null && capture.State == CaptureState.Started)
                                                   {
                                                       capture.CaptureImageAsync();
                                                       this.NotifyPropertyChanged("SaveImageEnabled");
                                                   }
                                               }));
            }
        }

        public ICommand SavePictureCommand
        {
            get
            {
                return this.CommandProvider.Get(
                    "SavePictureCommand",
                    builder => builder.Execute(() =>
                                               {
                                                   // Flow: the current image is exported as a BMP
                                                   // stream, decoded by ImageTools, resized, encoded as
                                                   // JPEG, and then the window closes with the JPEG.
                                                   // The method blocks on the reset event until one of
                                                   // the two load handlers signals it, and only then
                                                   // does it stop the webcam.
                                                   IsBusy = true;
                                                   var provider = new BmpFormatProvider();

                                                   var manualResetEvent = new System.Threading.ManualResetEvent(false);

                                                   if (TelerikImage != null)
                                                       cardPicture = new Business.Models.DataFileInfo(new MemoryStream(provider.Export(TelerikImage)), ".bmp");

                                                   // The stream is rewound so that ImageTools reads
                                                   // from the first byte of the exported BMP.
                                                   cardPicture.Stream.Seek(0, SeekOrigin.Begin);

                                                   var anImage = new ExtendedImage();
                                                   // Both handlers are attached before SetSource, so a
                                                   // load that completes inside SetSource still signals
                                                   // the event.
                                                   anImage.LoadingCompleted += (o, e) =>
                                                                               {
                                                                                   MemoryStream destination = new MemoryStream();
                                                                                   // ExtendedImage.Resize is called with size 640 and
                                                                                   // nearest-neighbour sampling, and its result
                                                                                   // replaces the decoded image before encoding.
                                                                                   anImage = ExtendedImage.Resize(anImage, 640, new NearestNeighborResizer());
                                                                                   var encoder = new JpegEncoder();
                                                                                   encoder.Encode(anImage, destination);

                                                                                   cardPicture = new Business.Models.DataFileInfo(destination, ".jpg");
                                                                                   manualResetEvent.Set();
                                                                                   IsBusy = false;
                                                                                   // The image is cleared before closing, which also
                                                                                   // switches SaveImageEnabled and CanSave back to
                                                                                   // false.
                                                                                   TelerikImage = null;
                                                                                   this.ConfirmAndCloseCommand.Execute(cardPicture);
                                                                               };

                                                   // When decoding fails, the user sees an error dialog
                                                   // and the window still closes, but it is handed the
                                                   // BMP DataFileInfo instead of a JPEG.
                                                   anImage.LoadingFailed += (o, e) =>
                                                                            {
                                                                                ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().ShowDialogWindow(WindowType.DialogWindow, new DialogWindowViewModel(DialogWindowMode.Error, "Error", "Error"), this.Owner);
                                                                                manualResetEvent.Set();
                                                                                IsBusy = false;

                                                                                this.ConfirmAndCloseCommand.Execute(cardPicture);
                                                                            };

                                                   anImage.SetSource(cardPicture.Stream);
                                                   manualResetEvent.WaitOne();

                                                   StopWebcam();
                                               }).CanExecute(CanSave));
            }
        }

        /// <summary>
        /// Stops and releases the webcam before cancelling, the same as the save path does after it
        /// closes.
        /// </summary>
        public ICommand CancelChangePictureCommand
        {
            get
            {
                return this.CommandProvider.Get(
                    "CancelChangePictureCommand", () =>
                    {
                        StopWebcam();
                        this.CancelCommand.Execute(null);
                    });
            }
        }

        public ICommand OpenFileCommand
        {
            get
            {
                return this.CommandProvider.Get("OpenFileCommand",
                                                builder => builder.Execute(() =>
                                                {
                                                    // ShowDialog returns a nullable bool, and both null
                                                    // and false mean the user dismissed the dialog
                                                    // without choosing a file.
                                                    var result = openFileDialog.ShowDialog();
                                                    if (result != null && (bool)result)
                                                    {
                                                        // The extension is compared in lower case, so ".JPG"
                                                        // is accepted. Any other extension shows the
                                                        // BadExtensionWindow error and leaves the current
                                                        // image unchanged.
                                                        if ((openFileDialog.File.Extension.ToLower() != ".bmp") &&
                                                            (openFileDialog.File.Extension.ToLower() != ".jpeg") &&
                                                            (openFileDialog.File.Extension.ToLower() != ".jpg") &&
                                                            (openFileDialog.File.Extension.ToLower() != ".gif") &&
                                                            (openFileDialog.File.Extension.ToLower() != ".png") &&
                                                            (openFileDialog.File.Extension.ToLower() != ".bmp"))
                                                        {
                                                            ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                                                                .
                                                                ShowDialogWindow(WindowType.DialogWindow,
                                                                                 new DialogWindowViewModel(
                                                                                     DialogWindowMode.Error,
                                                                                     "BadExtensionWindow",
                                                                                     "BadExtensionWindow"), this.Owner)
                                                                .SilentSubscribe();

                                                            return;
                                                        }

                                                        fileExtenstion = openFileDialog.File.Extension;

                                                        var fileStream = openFileDialog.File.OpenRead();

                                                        // BMP and GIF files are decoded by ImageTools and
                                                        // re-encoded as JPEG before display. JPEG and PNG
                                                        // files go straight to SetImage, where BitmapImage
                                                        // decodes them.
                                                        if (fileExtenstion.ToUpper().Equals(".BMP") ||
                                                            fileExtenstion.ToUpper().Equals(".GIF"))
                                                        {
                                                            var anImage = new ExtendedImage();
                                                            // The handlers are attached before SetSource, so a
                                                            // load that completes synchronously inside SetSource
                                                            // is still observed.
                                                            anImage.LoadingCompleted += (o, e) =>
                                                                                        {
                                                                                            // The encoder leaves this stream positioned at its
                                                                                            // end. SetImage rewinds it before BitmapImage reads
                                                                                            // it.
                                                                                            var compatibleImageStream =
                                                                                                new MemoryStream();
                                                                                            var encoder = new JpegEncoder();
                                                                                            encoder.Encode(anImage,
                                                                                                           compatibleImageStream);

                                                                                            DispatcherHelper.SafeDispatch
                                                                                                (() =>
                                                                                                 SetImage(
                                                                                                     compatibleImageStream));
                                                                                        };
                                                            // When decoding fails, the image is cleared on the
                                                            // UI thread, which also disables saving.
                                                            anImage.LoadingFailed += (o, e) =>
                                                                                     DispatcherHelper.SafeDispatch(() =>
                                                                                                                       {
                                                                                                                           TelerikImage
                                                                                                                               =
                                                                                                                               null;
                                                                                                                       });
                                                            anImage.SetSource(fileStream);
                                                        }
                                                        else
                                                            SetImage(fileStream);
                                                    }
                                                }));
            }
        }

        /// <summary>
        /// Stops any running capture and replaces the brush field before anything else, so a
        /// restart always begins from a fresh brush.
        /// </summary>
        private void StartWebcam()
        {
            if (capture != null)
                capture.Stop();
            video = new VideoBrush();
            // With no video device, only CameraCaptureEnabled is cleared. CaptureEnabled keeps
            // whatever value it had before.
            if (CaptureDeviceConfiguration.GetAvailableVideoCaptureDevices().Count > 0)
            {
                try
                {
                    // Access that was already granted is used as it is. Otherwise
                    // RequestDeviceAccess asks for it, and if that is refused, nothing further
                    // changes.
                    if (CaptureDeviceConfiguration.AllowedDeviceAccess ||
                        CaptureDeviceConfiguration.RequestDeviceAccess())
                    {
                        // After StopWebcam has run, the capture source is null, so the webcam can
                        // no longer be restarted from here.
                        if (capture == null)
                            return;
                        capture.Stop();
                        capture.VideoCaptureDevice = CaptureDeviceConfiguration.GetDefaultVideoCaptureDevice();
                        video.SetSource(capture);
                        capture.Start();

                        CaptureEnabled = true;
                        // CameraCaptureEnabled becomes true only if Start actually put the source
                        // into the Started state.
                        CameraCaptureEnabled = capture != null && capture.State == CaptureState.Started;
                    }
                }
                catch (Exception)
                {
                    // Any exception while starting the device disables capture and shows the
                    // WebCamError dialog.
                    CaptureEnabled = false;
                    ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                        .ShowDialogWindow(WindowType.DialogWindow,
                                          new DialogWindowViewModel(
                                              DialogWindowMode.Error, "WebCamError",
                                              "WebCamError"), this.Owner);
                }
            }
            else
            {
                CameraCaptureEnabled = false;
            }
        }

        /// <summary>
        /// Besides stopping the camera, this drops the capture source and calls Dispose. As a
        /// result, StartWebcam and CaptureCommand do nothing for the rest of this instance's life.
        /// </summary>
        private void StopWebcam()
        {
            CameraCaptureEnabled = false;
            CaptureEnabled = false;

            if (capture != null)
                capture.Stop();

            capture = null;
            Dispose();
        }

        private void SetImage(Stream imageStream)
        {
            // A null stream is ignored and leaves the current image as it is.
            if (imageStream == null)
                return;

            // Files longer than 5,120,000 bytes are refused with the "ErrorImageTooLarge" warning
            // and the current image is left as it is.
            var isSizeAllowed = imageStream.Length > 5120000 ? false : true;
            if (isSizeAllowed)
            {
                // The image is cleared right away, so saving stays disabled while the dispatched
                // decode runs. The notification raised after the dispatch may fire before that
                // decode has finished.
                TelerikImage = null;
                DispatcherHelper.SafeDispatch(() =>
                                              {
                                                  // The stream is rewound because the ImageTools path
                                                  // hands over a stream positioned at its end after
                                                  // encoding.
                                                  imageStream.Seek(0, SeekOrigin.Begin);
                                                  var bitimg = new BitmapImage
                                                               {CreateOptions = BitmapCreateOptions.IgnoreImageCache};
                                                  var image = new Image();

                                                  bitimg.SetSource(imageStream);

                                                  image.Source = bitimg;
                                                  image.Stretch = Stretch.UniformToFill;
                                                  image.Width = bitimg.PixelWidth;
                                                  image.Height = bitimg.PixelHeight;

                                                  // Integer division means scaling starts only at
                                                  // twice the 3000 limit. For example, 7000x4000 gives
                                                  // wr 2 and hr 1, so max is 2 and the image becomes
                                                  // 3500x2000. A 3500x2000 picture gives max 1 and
                                                  // keeps its full size.
                                                  if (bitimg.PixelHeight > 3000 || bitimg.PixelWidth > 3000)
                                                  {
                                                      int wr = bitimg.PixelWidth/3000, hr = bitimg.PixelHeight/3000;

                                                      var max = wr > hr ? wr : hr;

                                                      image.Width = bitimg.PixelWidth/max;
                                                      image.Height = bitimg.PixelHeight/max;
                                                  }

                                                  try
                                                  {
                                                      // The references to the Image element and its source
                                                      // are dropped before a full garbage collection is
                                                      // forced.
                                                      TelerikImage = new Telerik.Windows.Media.Imaging.RadBitmap(image);
                                                      image.Source = null;
                                                      image = null;
                                                      GC.Collect();
                                                  }
                                                  catch (Exception)
                                                  {
                                                      // If building the RadBitmap throws, the image is
                                                      // scaled to fit the available area by its larger
                                                      // ratio. For example, 4000x3000 pixels in an 800x600
                                                      // area gives ratios 5 and 5, so the factor is 5 and
                                                      // the current image size is divided by 5.
                                                      var wr = bitimg.PixelWidth/AvailableWidth;
                                                      var hr = bitimg.PixelHeight/AvailableHeight;

                                                      var factor = wr > hr ? wr : hr;

                                                      image.Width = image.Width/factor;
                                                      image.Height = image.Height/factor;

                                                      TelerikImage = new Telerik.Windows.Media.Imaging.RadBitmap(image);
                                                      image.Source = null;
                                                      image = null;
                                                      GC.Collect();
                                                  }
                                              });
                NotifyPropertyChanged("SaveImageEnabled");
            }
            else
            {
                // Oversized files produce only a warning dialog. TelerikImage was not cleared, so
                // the previous image and the save state both stay.
                ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                    .ShowDialogWindow(WindowType.DialogWindow,
                                      new DialogWindowViewModel(
                                          DialogWindowMode.Warning, "ErrorImageTooLarge"), this.Owner)
                    .SilentSubscribe();
            }
        }

        #endregion

        /// <summary>
        /// Runs after CaptureCommand's asynchronous capture and wraps the captured frame. Through
        /// the TelerikImage setter, this also enables saving.
        /// </summary>
        private void CaptureImageCompleted(object sender, CaptureImageCompletedEventArgs args)
        {
            TelerikImage = new Telerik.Windows.Media.Imaging.RadBitmap(args.Result);
        }

        /// <summary>
        /// Raises CaptureEnabled again once the view has loaded, so the view reads the value that
        /// StartWebcam set during construction.
        /// </summary>
        protected override void OnLoaded(bool firstLoad)
        {
            base.OnLoaded(firstLoad);
            this.NotifyPropertyChanged(() => this.CaptureEnabled);
        }
    }
}
