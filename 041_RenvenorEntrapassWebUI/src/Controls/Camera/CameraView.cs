/*
 * Lets the user pick a photo in a modal window, either by taking a snapshot from a DirectShow
 * webcam through AForge or by importing an image file, and then rotate it or crop it to a square.
 * OpenCameraWindow creates the view and shows it in a native window. InitializeComponent builds
 * both panels and wires every handler, and GetContentWidget hooks the window's Closed event.
 * Capture frames arrive on another thread and reach the UI through Dispatcher. While cropping, the
 * footer Save button's state is kept in previousSaveButtonState and restored afterwards. When the
 * window closes with OK, the snapshot becomes Image, GetPicture fires, and GetImageStream encodes
 * Image as JPEG.
 */
namespace Renvenor.Entrapass.Web.UI.Controls.Camera
{
    using Nevron.Nov;
    using Nevron.Nov.Dom;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.UI;
    using Nevron.Nov.Layout;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Renvenor.Entrapass.Web.UI.NativeWindow;
    using Renvenor.Entrapass.Web.NOV;
    using Renvenor.Entrapass.Web.UI.Resources;
    using AForge.Video.DirectShow;
    using AForge.Video;

    public class CameraView : WindowViewBase
    {
        #region Constants

        /// <summary>
        /// Byte limit for imported files, checked against the file length before the file is
        /// opened.
        /// </summary>
        private const int Maxfilesize = 11324733;

        #endregion

        #region Fields

        /// <summary>
        /// Set by the first decoded frame so that the snapshot button is enabled once; it is not
        /// reset when the user switches cameras.
        /// </summary>
        private bool CameraReady;

        /// <summary>
        /// True while TakeSnapshotButton_Click copies the feed image; Video_NewFrame skips encoding
        /// while it is set.
        /// </summary>
        private bool takingPicture;

        /// <summary>
        /// Save-button state to restore when a crop is cancelled or a fourth rotation brings the
        /// image back to where it started.
        /// </summary>
        private bool previousSaveButtonState;

        /// <summary>
        /// True while the crop overlay takes mouse input; cleared on mouse up in the right panel
        /// and by CropImage.
        /// </summary>
        private bool draw;

        /// <summary>
        /// Set when cropping starts and cleared on the right panel's mouse up.
        /// </summary>
        private bool active;

        /// <summary>
        /// Whether GetCameras found any device; crop OK and cancel use it to decide whether to
        /// re-enable the open-camera button.
        /// </summary>
        private bool hasCamera = false;

        /// <summary>
        /// The running capture device; null before StartCamera and after a running source is
        /// stopped.
        /// </summary>
        private VideoCaptureDevice videoSource;

        private NStackPanel cameraLayoutPanel;

        private NStackPanel drawSelectBox;

        private NStackPanel drawSelectBoxTopDockPanel;

        private NStackPanel drawSelectBoxBottomDockPanel;

        private NStackPanel cameraRightPanel;

        private NUserPanel rightUserPanel;

        private NStackPanel cameraTopPanel;

        private NStackPanel cameraLeftPanel;

        private NStackPanel cameraEditButtonStrip;

        private NImageBox cameraFeedImageBox;

        private NImageBox snapshotImageBox;

        private NButton openCamera;

        private NButton takeSnapshotButton;

        private NButton importPicture;

        private CSecondaryButton rotateButton;

        private CSecondaryButton cropButton;

        private CImageSecondaryButton cropOkButton;

        private CImageSecondaryButton cropCancelButton;

        private NButton topRight;

        private NButton topLeft;

        private NButton bottomRight;

        private NButton bottomLeft;

        private NPoint startPoint;

        private NPoint endPoint;

        private NStackPanel cameraPlaceHolder;

        private NComboBox cameraList;

        /// <summary>
        /// Maps each device display name to the moniker that StartCamera needs; stays null when no
        /// device was found.
        /// </summary>
        private Dictionary<string, string> cameraKeyDictionary;

        /// <summary>
        /// Smallest side, in snapshot-box units, that a crop selection may have; also the image
        /// width at or below which cropping is disabled.
        /// </summary>
        private double minPictureSize = 200;

        /// <summary>
        /// True while a corner marker is held down; DrawSelectBox resizes only when it is set, and
        /// the box cannot be moved while it is set.
        /// </summary>
        private bool dragFlag = false;

        /// <summary>
        /// Fixed side of the square snapshot box; also the coordinate range that selection resizing
        /// is clamped to.
        /// </summary>
        private double snapshotImageSize = 500;

        private double resizeMarkersSize = 20;

        #endregion

        #region Events

        /// <summary>
        /// Raised from CameraViewClose after an OK close with a snapshot; subscribers read Image or
        /// GetImageStream.
        /// </summary>
        public event EventHandler GetPicture;

        #endregion

        #region Ctors

        public CameraView() : base("CameraControl")
        {
            Title = Resources.SR.ChangePhoto;

            // Must run before GetContentWidget, which returns the layout panel built here.
            this.InitializeComponent();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Set only by Close when the window result is OK.
        /// </summary>
        public bool ImageChanged { get; private set; }

        public NImage Image { get; set; }

        /// <summary>
        /// The setter also refreshes the crop button's enabled state and hides the crop and rotate
        /// buttons when the value is null.
        /// </summary>
        public NImage Snapshot
        {
            set
            {
                this.snapshotImageBox.Image = value;
                this.EnableDisableCropButton();
                this.cropButton.Visibility = value != null ? ENVisibility.Visible : ENVisibility.Hidden;
                this.rotateButton.Visibility = value != null ? ENVisibility.Visible : ENVisibility.Hidden;
            }

            get 
            {
                return this.snapshotImageBox.Image; 
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// These four bound checks compare the selection box's edges with the snapshot box's edges
        /// and are true when an edge touches or passes the image edge.
        /// </summary>
        private bool SelectBoxTopBounds
        {
            get
            {
                return this.drawSelectBox.Bounds.Top <= this.snapshotImageBox.Bounds.Top;
            }
        }

        private bool SelectBoxLeftBounds
        {
            get
            {
                return this.drawSelectBox.Bounds.Left <= this.snapshotImageBox.Bounds.Left;
            }
        }

        private bool SelectBoxBottomBounds
        {
            get
            {
                return this.drawSelectBox.Bounds.Bottom >= this.snapshotImageBox.Bounds.Bottom;
            }
        }

        private bool SelectBoxRightBounds
        {
            get
            {
                return this.drawSelectBox.Bounds.Right >= this.snapshotImageBox.Bounds.Right;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only the width is tested: a 200-unit-wide image disables cropping, while a 201-unit-wide
        /// image enables it.
        /// </summary>
        private void EnableDisableCropButton()
        {
            if (snapshotImageBox.Image == null || snapshotImageBox.Image.Width <= minPictureSize)
            {
                this.cropButton.Enabled = false;
            }
            else
            {
                this.cropButton.Enabled = true;
            }
        }

        /// <summary>
        /// Save starts out disabled and is enabled only by a snapshot, an import, a crop or a
        /// rotation.
        /// </summary>
        protected override NWidget GetContentWidget()
        {
            this.NativeWindowViewModel.Closed += Close;
            this.NativeWindowViewModel.Footer.OkCancel.OkButton.Enabled = false;
            this.NativeWindowViewModel.Footer.OkCancel.OkButton.Content = new NLabel(Resources.SR.Save);
            return this.cameraLayoutPanel;
        }

        private void CloseWebCam()
        {
            this.CloseVideoSource();
        }

        /// <summary>
        /// Stops the capture device as well, so that frames stop arriving after the view is
        /// disposed.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            this.CloseWebCam();
        }

        private void Video_NewFrame(object sender, NewFrameEventArgs eventArgs)
        {
            // Frames arrive on the capture thread, which keeps the frame only until this returns:
            // the frame is encoded here, and the feed image and snapshot button are changed on
            // the UI thread, where a snapshot copies the feed image, so it is not replaced mid-copy.
            if (!takingPicture)
            {
                var thisbitmap = eventArgs.Frame;
                using (var memoryStream = new MemoryStream())
                {
                    thisbitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Jpeg);
                    memoryStream.Seek(0, SeekOrigin.Begin);

                    var frameImage = NImage.FromStream(memoryStream);
                    Dispatcher.InvokeAsync(() => cameraFeedImageBox.Image = frameImage);
                }

                // The first decoded frame enables the snapshot button, queued after its image.
                // Before that, the feed box has no image to copy.
                if (!CameraReady)
                {
                    Dispatcher.InvokeAsync(() => takeSnapshotButton.Enabled = true);
                    CameraReady = true;
                }
            }
        }

        /// <summary>
        /// SignalToStop asks the device to stop without waiting for it, so a frame that is already
        /// in flight may still be delivered.
        /// </summary>
        private void CloseVideoSource()
        {
            if (videoSource != null && videoSource.IsRunning)
            {
                videoSource.SignalToStop();
                videoSource = null;
            }
        }

        /// <summary>
        /// Maps the selection from snapshot-box units to raster pixels. For example, with a
        /// 1000×1000 raster and a 500-unit box, both factors are 2, so a 200-unit box at (150,150)
        /// becomes the sub-raster (300,300,400,400). The crop button is then re-checked against the
        /// new width.
        /// </summary>
        private void CropImage()
        {
            var raster = snapshotImageBox.Image.ImageSource.CreateRaster();

            if (raster != null)
            {
                var heigthFactor = raster.Height / this.snapshotImageBox.MaxHeight;
                var widthFactor = raster.Width / this.snapshotImageBox.MaxWidth;

                raster = raster.CreateSubRaster((int)(this.drawSelectBox.X * widthFactor), (int)(this.drawSelectBox.Y * heigthFactor), (int)(this.drawSelectBox.Width * widthFactor), (int)(this.drawSelectBox.Height * heigthFactor));
                snapshotImageBox.Image = NImage.FromRaster(raster);
                this.EnableDisableCropButton();
            }
            this.draw = false;

        }

        /// <summary>
        /// SelectedIndex is set here, before InitializeComponent subscribes SelectedIndexChanged,
        /// so no camera starts yet. Names are used as dictionary keys, so Add needs each device
        /// name to be distinct.
        /// </summary>
        private void GetCameras()
        {
            var cameraLines = new FilterInfoCollection(FilterCategory.VideoInputDevice);
            if (cameraLines.Count > 0)
            {
                this.cameraKeyDictionary = new Dictionary<string, string>();

                for (int i = 0; i < cameraLines.Count; i++)
                {
                    this.cameraList.Items.Add(new NComboBoxItem(cameraLines[i].Name));
                    this.cameraKeyDictionary.Add(cameraLines[i].Name, cameraLines[i].MonikerString);
                }

                this.cameraList.SelectedIndex = 0;

                hasCamera = true;
            }
            else
            {
                this.openCamera.Enabled = false;
                hasCamera = false;
            }

        }

        /// <summary>
        /// Keeps the selection square while one corner marker is dragged. The pointer X is relative
        /// to that marker, and the new side is capped so the box stays within snapshotImageSize
        /// from its current X and Y, and never drops below MinWidth. For example, with topLeft, a
        /// box at (150,150) of side 200 and the pointer at X=-10, the side becomes 210 and the box
        /// moves to (140,140). topRight keeps the bottom edge by moving Y, bottomLeft keeps the top
        /// edge by moving X, and bottomRight changes only the size.
        /// </summary>
        private void DrawSelectBox(NMouseEventArgs e)
        {
            if(!dragFlag)
            {
                return;
            }

            var currentMousePosition = e.CurrentTargetPosition;

            var distanceFromLeft = -1 * currentMousePosition.X;

            var tempWidth = 0d;

            if (e.CurrentTargetNode == this.topLeft)
            {
                tempWidth = this.drawSelectBox.Width + distanceFromLeft;
                var newX = this.drawSelectBox.X - distanceFromLeft;
                var newY = this.drawSelectBox.Y - distanceFromLeft;

                tempWidth = Math.Min(tempWidth, this.snapshotImageSize - this.drawSelectBox.X);
                tempWidth = Math.Min(tempWidth, this.snapshotImageSize - this.drawSelectBox.Y);

                if (tempWidth >= this.drawSelectBox.MinWidth)
                {
                    // Growing is allowed only while the new corner stays inside the image;
                    // shrinking (pointer to the right) is always allowed.
                    if ((newX > 0 && newY > 0) || currentMousePosition.X > 0)
                    {
                        this.drawSelectBox.Size = new NSize(tempWidth, tempWidth);
                        this.drawSelectBox.Location = new NPoint(this.drawSelectBox.X - distanceFromLeft, this.drawSelectBox.Y - distanceFromLeft);
                    }
                }
            }
            else if (e.CurrentTargetNode == this.topRight)
            {
                tempWidth = this.drawSelectBox.Width + currentMousePosition.X;
                tempWidth = Math.Min(tempWidth, this.snapshotImageSize - this.drawSelectBox.X);
                tempWidth = Math.Min(tempWidth, this.snapshotImageSize - this.drawSelectBox.Y);

                var newX = this.drawSelectBox.X + tempWidth + currentMousePosition.X;
                var newY = this.drawSelectBox.Y - currentMousePosition.X;

                if (tempWidth >= this.drawSelectBox.MinWidth)
                {
                    if ((newY > 0 && newX < this.snapshotImageSize) || currentMousePosition.X < 0)
                    {
                        this.drawSelectBox.Size = new NSize(tempWidth, tempWidth);
                        this.drawSelectBox.Y = newY;
                    }
                }
            }
            else if (e.CurrentTargetNode == this.bottomLeft)
            {
                tempWidth = this.drawSelectBox.Width + distanceFromLeft;
                var newX = this.drawSelectBox.X - distanceFromLeft;
                var newY = this.drawSelectBox.Y - distanceFromLeft + tempWidth;

                tempWidth = Math.Min(tempWidth, this.snapshotImageSize - this.drawSelectBox.X);
                tempWidth = Math.Min(tempWidth, this.snapshotImageSize - this.drawSelectBox.Y);

                if (tempWidth >= this.drawSelectBox.MinWidth)
                {
                    if ((newX > 0 && newY < this.snapshotImageSize) || currentMousePosition.X > 0)
                    {
                        this.drawSelectBox.Size = new NSize(tempWidth, tempWidth);
                        this.drawSelectBox.X = newX;
                    }
                }
            }
            else if (e.CurrentTargetNode == this.bottomRight)
            {
                tempWidth = this.drawSelectBox.Width + currentMousePosition.X;
                tempWidth = Math.Min(tempWidth, this.snapshotImageSize - this.drawSelectBox.X);
                tempWidth = Math.Min(tempWidth, this.snapshotImageSize - this.drawSelectBox.Y);

                if (tempWidth >= this.drawSelectBox.MinWidth)
                {
                    this.drawSelectBox.Size = new NSize(tempWidth, tempWidth);
                }
            }
        }

        /// <summary>
        /// Crops the image to a centred square whose side is the shorter dimension. For example,
        /// for a 1280×720 image the offset is 280, giving the sub-raster (280,0,720,720).
        /// </summary>
        private static NImage SquareImage(NImage img)
        {
            var raster = img.ImageSource.CreateRaster();
            double offset;
            if (img.Width > img.Height)
            {
                offset = (img.Width - img.Height) / 2d;

                return NImage.FromRaster(raster.CreateSubRaster((int)offset, 0, raster.Width - ((int)offset * 2), raster.Height));
            }
            else
            {
                offset = (img.Height - img.Width) / 2d;

                return NImage.FromRaster(raster.CreateSubRaster(0, (int)offset, raster.Width, raster.Height - ((int)offset * 2)));
            }
        }

        /// <summary>
        /// The given image is deep-cloned, so rotating or cropping does not alter the caller's
        /// image; its presence also picks the title. The returned view lets the caller subscribe to
        /// GetPicture.
        /// </summary>
        public static CameraView OpenCameraWindow(NImage image = null)
        {
            Func<CameraView> createCameraView = () => new CameraView();
            var view = ViewManager.Create(createCameraView);

            var nativeWindowViewModel = new NativeWindowViewModel(null, Resources.SR.ChangePhoto, view)
            {
                Modal = true,
                OkCancel = true,
                Width = 950,
                Height = 680,
            };

            if (image != null)
            {
                view.Snapshot = (NImage)image.DeepClone();
                nativeWindowViewModel.TitleBar.Title = Resources.SR.ChangePhoto;
            }
            else
            {
                nativeWindowViewModel.TitleBar.Title = Resources.SR.AddPhoto;
            }


            ApplicationContext.Current.WindowManager.Show(nativeWindowViewModel);

            return view;
        }

        /// <summary>
        /// Runs after Close has set ImageChanged, so nothing is published when the user cancels or
        /// never made a picture.
        /// </summary>
        private void CameraViewClose()
        {
            if (this.Snapshot != null && this.ImageChanged)
            {
                this.Image = this.Snapshot;
                this.GetPicture?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The caller owns the returned stream; the method returns null when no picture was
        /// accepted.
        /// </summary>
        public MemoryStream GetImageStream()
        {
            if (this.Image != null)
            {
                MemoryStream memoryStream = new MemoryStream();
                this.Image.Save(memoryStream, NImageFormat.Jpeg);

                return memoryStream;
            }

            return null;
        }

        /// <summary>
        /// Builds the left panel (placeholder, live feed, camera list, open, snapshot and import
        /// buttons) and the right panel (the 500-unit snapshot box, the selection overlay with its
        /// four corner markers, and the edit buttons). Moving the overlay clamps it inside the
        /// snapshot box. Opening the camera starts the selected moniker and hides the list when
        /// there is only one device.
        /// </summary>
        private void InitializeComponent()
        {
            this.openCamera = new NButton(Resources.SR.OpenCamera)
            {
                HorizontalPlacement = ENHorizontalPlacement.Center
            };
            openCamera.Click += (NEventArgs arg) =>
            {
                this.openCamera.Visibility = ENVisibility.Collapsed;
                this.takeSnapshotButton.Visibility = ENVisibility.Visible;
                this.cameraFeedImageBox.Visibility = ENVisibility.Visible;
                this.cameraList.Visibility = ENVisibility.Visible;
                this.cameraPlaceHolder.Visibility = ENVisibility.Collapsed;
                StartCamera(cameraKeyDictionary[cameraList.SelectedItem.Text]);

                if (this.cameraList.Items.Count <= 1)
                {
                    this.cameraList.Visibility = ENVisibility.Collapsed;
                }
        
            };

            this.takeSnapshotButton = new NButton(Resources.SR.TakeSnapshot)
            {
                HorizontalPlacement = ENHorizontalPlacement.Center,
                Visibility = ENVisibility.Collapsed,
                Enabled = false
            };
            takeSnapshotButton.Click += TakeSnapshotButton_Click;

            this.importPicture = new NButton(Resources.SR.ImportPhoto)
            {
                HorizontalPlacement = ENHorizontalPlacement.Center
            };
            importPicture.Click += this.ImportPicture_Click;

            this.rotateButton = new CSecondaryButton(Resources.SR.Rotate)
            {
                MaxWidth = 80
            };

            rotateButton.Click += RotateButton_Click;

            this.cropOkButton = new CImageSecondaryButton(CResources.Image_Various_ok_normal_small_png)
            {
                InverseImage = CResources.Image_Various_ok_inverse_small_png
            };
            this.cropOkButton.AddUserClass("SquareButton");
            this.cropOkButton.Click += CropOkButton_Click;

            this.cropCancelButton = new CImageSecondaryButton(CResources.Image_Various_remove_normal_small_png)
            {
                InverseImage = CResources.Image_Various_remove_inverse_small_png
            };
            this.cropCancelButton.AddUserClass("SquareButton");
            this.cropCancelButton.Click += CropCancelButton_Click;

            this.cropButton = new CSecondaryButton(Resources.SR.Crop);
            this.cropButton.Click += CropButton_Click;

            this.cameraPlaceHolder = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                FillMode = ENStackFillMode.Last,
            };
            this.cameraPlaceHolder.SetLocalValue(NElement.UserClassProperty, "PlaceHolder");

            var cameraImageBox = new NStackPanel()
            {
                VerticalPlacement = ENVerticalPlacement.Center,
            };
            cameraImageBox.Add(new NImageBox(Resources.CResources.Image_Various_take_photo_normal_large_png));
            this.cameraPlaceHolder.Add(cameraImageBox);

            this.cameraFeedImageBox = new NImageBox();
            this.cameraFeedImageBox.SetLocalValue(NElement.UserClassProperty, "CameraRoundedPanel");
            this.cameraFeedImageBox.Visibility = ENVisibility.Collapsed;

            this.cameraLeftPanel = new NStackPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Left,
                Padding = new NMargins(0, 0, 23, 27)
            };

            this.cameraList = new NComboBox
            {
                Margins = new NMargins(0, 10, 0, 0),
                Visibility = ENVisibility.Collapsed,
            };
            this.GetCameras();
            this.cameraList.SelectedIndexChanged += CameraList_SelectedIndexChanged;

            this.cameraLeftPanel.Add(this.cameraPlaceHolder);
            this.cameraLeftPanel.Add(this.cameraFeedImageBox);
            this.cameraLeftPanel.Add(this.cameraList);
            this.cameraLeftPanel.Add(this.openCamera);
            this.cameraLeftPanel.Add(this.takeSnapshotButton);


            this.openCamera.Margins = new NMargins(0, 15, 0, 0);
            this.takeSnapshotButton.Margins = new NMargins(0, 15, 0, 0);

            this.cameraLeftPanel.Add(new NLabel
            {
                Text = Resources.SR.Or,
                TextAlignment = ENContentAlignment.MiddleCenter
            });

            this.cameraLeftPanel.Add(this.importPicture);

            this.snapshotImageBox = new NImageBox();
            this.snapshotImageBox.SetLocalValue(NElement.UserClassProperty, "SnapShot");
            this.snapshotImageBox.MinHeight = this.snapshotImageSize;
            this.snapshotImageBox.MinWidth = this.snapshotImageSize;
            this.snapshotImageBox.MaxHeight = this.snapshotImageSize;
            this.snapshotImageBox.MaxWidth = this.snapshotImageSize;

            this.rightUserPanel = new NUserPanel()
            {
                HorizontalPlacement = ENHorizontalPlacement.Fill,
                VerticalPlacement = ENVerticalPlacement.Fill,
                MinHeight = this.snapshotImageSize,
                MinWidth = this.snapshotImageSize,
            };

            this.snapshotImageBox.SetFx(NBoxElement.WidthProperty, new NBindingFx(this.rightUserPanel, NBoxElement.WidthProperty));
            this.snapshotImageBox.SetFx(NBoxElement.HeightProperty, new NBindingFx(this.rightUserPanel, NBoxElement.HeightProperty));


            this.topRight = new NButton
            {
                UserClass = "Label",
                VerticalPlacement = ENVerticalPlacement.Top,
                HorizontalPlacement = ENHorizontalPlacement.Right,
                Border=NBorder.CreateFilledBorder(OverlayStrokeColor),
                BorderThickness = new NMargins(0, 5, 5, 0),
                Margins = new NMargins(2),
                MinHeight = this.resizeMarkersSize,
                MinWidth = this.resizeMarkersSize,
                MaxHeight = this.resizeMarkersSize,
                MaxWidth = this.resizeMarkersSize,
            };

            this.topLeft = new NButton
            {
                UserClass = "Label",
                VerticalPlacement = ENVerticalPlacement.Top,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                Border = NBorder.CreateFilledBorder(OverlayStrokeColor),
                BorderThickness = new NMargins(5, 5, 0, 0),
                Margins = new NMargins(2),
                MinHeight = this.resizeMarkersSize,
                MinWidth = this.resizeMarkersSize,
                MaxHeight = this.resizeMarkersSize,
                MaxWidth = this.resizeMarkersSize,
            };


            this.bottomRight = new NButton
            {
                UserClass = "Label",
                VerticalPlacement = ENVerticalPlacement.Bottom,
                HorizontalPlacement = ENHorizontalPlacement.Right,
                Border = NBorder.CreateFilledBorder(OverlayStrokeColor),
                BorderThickness = new NMargins(0, 0, 5, 5),
                Margins = new NMargins(2),
                MinHeight = this.resizeMarkersSize,
                MinWidth = this.resizeMarkersSize,
                MaxHeight = this.resizeMarkersSize,
                MaxWidth = this.resizeMarkersSize,
            };


            this.bottomLeft = new NButton
            {
                UserClass = "Label",
                VerticalPlacement = ENVerticalPlacement.Bottom,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                Border = NBorder.CreateFilledBorder(OverlayStrokeColor),
                BorderThickness = new NMargins(5, 0, 0, 5),
                Margins = new NMargins(2),
                MinHeight = this.resizeMarkersSize,
                MinWidth = this.resizeMarkersSize,
                MaxHeight = this.resizeMarkersSize,
                MaxWidth = this.resizeMarkersSize,
            };

            this.topRight.Visibility = ENVisibility.Collapsed;
            this.topLeft.Visibility = ENVisibility.Collapsed;
            this.bottomLeft.Visibility = ENVisibility.Collapsed;
            this.bottomRight.Visibility = ENVisibility.Collapsed;

            this.drawSelectBox = new NStackPanel()
            {
                HorizontalPlacement = ENHorizontalPlacement.Fill,
                VerticalPlacement = ENVerticalPlacement.Fill,
                FillMode = ENStackFillMode.Equal,
                Visibility = ENVisibility.Collapsed,
                BackgroundFill = new NColorFill(OverlayFillColor),
                Border = new NBorder(),
                BorderThickness = new NMargins(DipExtensions.Px2Dip(1)),
            };

            this.drawSelectBox.Border.Fill = new NColorFill(OverlayStrokeColor);

            this.drawSelectBoxTopDockPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                FillMode = ENStackFillMode.Equal,
            };

            this.drawSelectBoxBottomDockPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                FillMode = ENStackFillMode.Equal,
            };

            this.drawSelectBoxTopDockPanel.Add(this.topLeft);
            this.drawSelectBoxTopDockPanel.Add(this.topRight);

            this.drawSelectBoxBottomDockPanel.Add(this.bottomLeft);
            this.drawSelectBoxBottomDockPanel.Add(this.bottomRight);

            this.drawSelectBox.Add(this.drawSelectBoxTopDockPanel);
            this.drawSelectBox.Add(this.drawSelectBoxBottomDockPanel);

            var drawSelectMove = false;
            NPoint originalMouseMovePosition = new NPoint();
            this.dragFlag = false;
            this.drawSelectBox.MouseDown += (NMouseButtonEventArgs e) =>
            {
                if (!this.dragFlag && e.Button == ENMouseButtons.Left)
                {
                    drawSelectMove = true;
                    originalMouseMovePosition = e.CurrentTargetPosition;
                }
            };

            this.drawSelectBox.MouseUp += (NMouseButtonEventArgs e) =>
            {
                drawSelectMove = false;
            };

            this.drawSelectBox.MouseMove += (NMouseEventArgs e) =>
            {
                if (!drawSelectMove)
                {
                    return;
                }
                this.drawSelectBox.X += e.CurrentTargetPosition.X - originalMouseMovePosition.X;
                this.drawSelectBox.Y += e.CurrentTargetPosition.Y - originalMouseMovePosition.Y;

                if (this.drawSelectBox.Bounds.Left < this.snapshotImageBox.Bounds.Left)
                {
                    this.drawSelectBox.X = 0;
                }

                if (this.drawSelectBox.Bounds.Right > this.snapshotImageBox.Bounds.Right)
                {
                    this.drawSelectBox.X -= this.drawSelectBox.Bounds.Right - this.snapshotImageBox.Bounds.Right;
                }

                if (this.drawSelectBox.Bounds.Top < this.snapshotImageBox.Bounds.Top)
                {
                    this.drawSelectBox.Y = 0;
                }

                if (this.drawSelectBox.Bounds.Bottom > this.snapshotImageBox.Bounds.Bottom)
                {
                    this.drawSelectBox.Y -= this.drawSelectBox.Bounds.Bottom - this.snapshotImageBox.Bounds.Bottom;
                }
            };

            this.bottomRight.MouseDown += (NMouseButtonEventArgs e) =>
            {
                this.dragFlag = true;
                this.bottomRight.Border = NBorder.CreateFilledBorder(NColor.White);
            };

            this.bottomRight.MouseMove += DrawSelectBox;

            this.bottomRight.MouseUp += (NMouseButtonEventArgs e) =>
            {
                this.dragFlag = false;
                this.bottomRight.Border = NBorder.CreateFilledBorder(OverlayStrokeColor);
            };

            this.topRight.MouseDown += (NMouseButtonEventArgs e) =>
            {
                this.dragFlag = true;
                this.topRight.Border = NBorder.CreateFilledBorder(NColor.White);
            };

            this.topRight.MouseMove += DrawSelectBox;

            this.topRight.MouseUp += (NMouseButtonEventArgs e) =>
            {
                this.dragFlag = false;
                this.topRight.Border = NBorder.CreateFilledBorder(OverlayStrokeColor);
            };

            this.bottomLeft.MouseDown += (NMouseButtonEventArgs e) =>
            {
                this.dragFlag = true;
                this.bottomLeft.Border = NBorder.CreateFilledBorder(NColor.White);
            };

            this.bottomLeft.MouseMove += DrawSelectBox;

            this.bottomLeft.MouseUp += (NMouseButtonEventArgs e) =>
            {
                this.dragFlag = false;
                this.bottomLeft.Border = NBorder.CreateFilledBorder(OverlayStrokeColor);
            };

            this.topLeft.MouseDown += (NMouseButtonEventArgs e) =>
            {
                this.dragFlag = true;
                this.topLeft.Border = NBorder.CreateFilledBorder(NColor.White);
            };

            this.topLeft.MouseMove += DrawSelectBox;

            this.topLeft.MouseUp += (NMouseButtonEventArgs e) =>
            {
                this.dragFlag = false;
                this.topLeft.Border = NBorder.CreateFilledBorder(OverlayStrokeColor);
            };


            this.rightUserPanel.Add(this.snapshotImageBox);
            this.rightUserPanel.Add(this.drawSelectBox);

            this.cameraRightPanel = new NStackPanel();
            this.cameraRightPanel.SetLocalValue(NElement.UserClassProperty, "CameraRoundedPanel");
            this.cameraRightPanel.Add(this.rightUserPanel);

            this.cameraEditButtonStrip = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                FillMode = ENStackFillMode.Equal,
                FitMode = ENStackFitMode.Equal,
                HorizontalPlacement = ENHorizontalPlacement.Center,
                HorizontalSpacing = 10,
                Padding = new NMargins(10)
            };

            this.cameraEditButtonStrip.Add(this.rotateButton);
            this.cameraEditButtonStrip.Add(this.cropButton);
            this.cameraEditButtonStrip.Add(this.cropOkButton);
            this.cameraEditButtonStrip.Add(this.cropCancelButton);

            this.cameraRightPanel.Add(this.cameraEditButtonStrip);

            if (this.snapshotImageBox.Image == null)
            {
                this.snapshotImageBox.BackgroundFill = new NColorFill(ThemeColors.LighterGrey);
                this.cropButton.Visibility = ENVisibility.Hidden;
                this.rotateButton.Visibility = ENVisibility.Hidden;
            }

            this.cropOkButton.Visibility = ENVisibility.Collapsed;
            this.cropCancelButton.Visibility = ENVisibility.Collapsed;

            this.rightUserPanel.MouseDown += RightUserPanel_MouseDown;

            this.rightUserPanel.MouseUp += RightUserPanel_MouseUp;

            this.cameraTopPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                FillMode = ENStackFillMode.Equal,
                FitMode = ENStackFitMode.Equal,
                HorizontalPlacement = ENHorizontalPlacement.Center
            };
            this.cameraTopPanel.Add(this.cameraLeftPanel);
            this.cameraTopPanel.Add(this.cameraRightPanel);

            this.cameraLayoutPanel = new NStackPanel();
            this.cameraLayoutPanel.AddUserClass("CameraContainer");
            this.cameraLayoutPanel.Add(cameraTopPanel);
        }

        /// <summary>
        /// Stops the current device before starting the newly selected one, so only one source
        /// feeds Video_NewFrame.
        /// </summary>
        private void CameraList_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            this.CloseWebCam();
            this.StartCamera(cameraKeyDictionary[cameraList.SelectedItem.Text]);
        }

        private void StartCamera()
        {
            // Hands this view and the selected device name to the application's webcam manager
            // rather than to AForge.
            ApplicationContext.Current.WebcamManager.Launch(this, this.cameraList.SelectedItem.Text);
        }

        /// <summary>
        /// Takes encoded frame bytes from outside AForge. Bytes that fail to decode leave the
        /// previous frame and the button state unchanged.
        /// </summary>
        public void GetWebcamBytes(byte[] frameBytes)
        {
            try
            {
                cameraFeedImageBox.Image = NImage.FromBytes(frameBytes);
                takeSnapshotButton.Enabled = true;
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// The frame handler is attached before Start. The first capability is the default, and
        /// 1280×720 is chosen when the device offers it. A device that reports no capabilities is
        /// not started, so the snapshot button stays disabled.
        /// </summary>
        private void StartCamera(string moniker)
        {
            this.videoSource = new VideoCaptureDevice(moniker);
            this.videoSource.NewFrame += new NewFrameEventHandler(Video_NewFrame);
            if (this.videoSource.VideoCapabilities.Length > 0)
            {
                this.videoSource.VideoResolution = this.videoSource.VideoCapabilities[0];
                foreach (VideoCapabilities videoCapabilite in this.videoSource.VideoCapabilities)
                {
                    if (videoCapabilite.FrameSize.Height == 720 && videoCapabilite.FrameSize.Width == 1280)
                    {
                        this.videoSource.VideoResolution = videoCapabilite;
                    }
                }
                this.videoSource.Start();
            }
        }

        private void CropCancelButton_Click(NEventArgs arg)
        {
            // Restores the controls and the Save state that CropButton_Click captured, leaving the
            // image untouched.
            this.ResetDrawSelectBox();
            this.rotateButton.Enabled = true;
            this.cropButton.Enabled = true;
            this.importPicture.Enabled = true;
            this.takeSnapshotButton.Enabled = true;
            this.openCamera.Enabled = this.hasCamera;
            this.cameraList.Enabled = true;
            this.NativeWindowViewModel.Footer.OkCancel.OkButton.Enabled = this.previousSaveButtonState;
            this.cropOkButton.Visibility = ENVisibility.Collapsed;
            this.cropCancelButton.Visibility = ENVisibility.Collapsed;
        }

        private void CropOkButton_Click(NEventArgs arg)
        {
            // The crop is applied before ResetDrawSelectBox collapses the box, because CropImage
            // reads the box's position and size.
            this.CropImage();
            this.ResetDrawSelectBox();
            this.rotateButton.Enabled = true;
            this.importPicture.Enabled = true;
            this.takeSnapshotButton.Enabled = true;
            this.openCamera.Enabled = this.hasCamera;
            this.cameraList.Enabled = true;
            this.NativeWindowViewModel.Footer.OkCancel.OkButton.Enabled = true;
            this.previousSaveButtonState = true;
            this.cropOkButton.Visibility = ENVisibility.Collapsed;
            this.cropCancelButton.Visibility = ENVisibility.Collapsed;
        }

        private void CropButton_Click(NEventArgs arg)
        {
            // Records the Save state and locks every control that could change the image while the
            // selection is shown.
            this.previousSaveButtonState = this.NativeWindowViewModel.Footer.OkCancel.OkButton.Enabled;
            this.draw = true;
            this.active = true;
            this.rotateButton.Enabled = false;
            this.cropButton.Enabled = false;
            this.importPicture.Enabled = false;
            this.takeSnapshotButton.Enabled = false;
            this.openCamera.Enabled = false;
            this.cameraList.Enabled = false;
            this.NativeWindowViewModel.Footer.OkCancel.OkButton.Enabled = false;
            this.cropOkButton.Visibility = ENVisibility.Visible;
            this.cropCancelButton.Visibility = ENVisibility.Visible;
            
            this.topRight.Visibility = ENVisibility.Visible;
            this.topLeft.Visibility = ENVisibility.Visible;
            this.bottomLeft.Visibility = ENVisibility.Visible;
            this.bottomRight.Visibility = ENVisibility.Visible;

            // active was set just above, so this block runs on every click.
            if (this.active)
            {
                var resize = false;
                if (this.snapshotImageBox.Image.Width < this.snapshotImageSize)
                {
                    resize = true;
                }


                var x = this.snapshotImageBox.Width / 2;

                this.drawSelectBox.Visibility = ENVisibility.Visible;
                var selectBoxInitialWidth = this.minPictureSize;

                if (resize == true)
                {
                    // Scales the minimum side for images narrower than the box. For example, a
                    // 250-pixel-wide image gives 500/250×200 = 400 units, which CropImage's factor
                    // of 0.5 turns back into 200 pixels.
                    selectBoxInitialWidth = (this.snapshotImageSize / this.snapshotImageBox.Image.Width) * this.minPictureSize;
                }

                this.drawSelectBox.MinWidth = selectBoxInitialWidth;
                this.drawSelectBox.MinHeight = selectBoxInitialWidth;
                this.drawSelectBox.Width = selectBoxInitialWidth;
                this.drawSelectBox.Height = selectBoxInitialWidth;

                // The box is centred on the box's half-width for both axes, which assumes the
                // snapshot box is square.
                this.startPoint = new NPoint(x - this.drawSelectBox.Width / 2, x - this.drawSelectBox.Height / 2);
                this.drawSelectBox.Location = this.startPoint;

                this.endPoint.X = this.startPoint.X + this.minPictureSize;
                this.endPoint.Y = this.startPoint.Y + this.minPictureSize;
            }
        }

        private void RightUserPanel_MouseUp(NMouseEventArgs e)
        {
            if (!draw)
            {
                return;
            }
            this.draw = false;
            this.active = false;
            // Crop OK is disabled only when both sides are below minPictureSize.
            this.cropOkButton.Enabled = this.drawSelectBox.Width < this.minPictureSize && this.drawSelectBox.Height < this.minPictureSize ? false : true;
        }

        private void RightUserPanel_MouseDown(NMouseEventArgs e)
        {
            // Drawing is accepted only while crop OK is visible, that is, between Crop and OK or
            // Cancel.
            if (this.cropOkButton.Visibility == ENVisibility.Visible)
            {
                this.draw = true;
            }
        }

        /// <summary>
        /// Each click rotates 90° clockwise through Snapshot, which re-checks the crop button for
        /// the new width. On the fourth click the image is back where it started, so Save returns
        /// to previousSaveButtonState; on the other clicks it is enabled.
        /// </summary>
        private void RotateButton_Click(NEventArgs arg)
        {
            this.rotateCount++;
            if (this.rotateCount == 4)
            {
                NativeWindowViewModel.Footer.OkCancel.OkButton.Enabled = previousSaveButtonState; 
                this.rotateCount = 0;
            }
            else
            {
                NativeWindowViewModel.Footer.OkCancel.OkButton.Enabled = true; 
            }
                       
            this.Snapshot = NImage.FromRaster(this.snapshotImageBox.Image.ImageSource.CreateRaster().RotateClockwise());
        }

        private void Close(object sender, System.EventArgs e)
        {
            // Only an OK result marks the picture as changed; any other result leaves ImageChanged
            // false.
            if (NativeWindowViewModel.WindowResult == ENWindowResult.OK)
            {
                this.ImageChanged = true;
            }

            // The webcam is stopped before the picture is published.
            this.CloseWebCam();
            this.CameraViewClose();
        }

        /// <summary>
        /// Rotation clicks since the last full turn, from 0 to 3.
        /// </summary>
        private int rotateCount = 0;

        private void ImportPicture_Click(NEventArgs arg)
        {
            var openFileDialog = new NOpenFileDialog()
            {
                FileTypes = new NFileDialogFileType[]
                {
                    new NFileDialogFileType(Resources.SR.ImageFiles,"jpeg","jpg","gif","png","bmp","tiff"),
                },
            };

            // The handler is attached before the dialog is requested, so the result is not missed.
            openFileDialog.Closed += this.OnOpenFileDialogClosed;
            openFileDialog.RequestShow();
        }

        private void OnOpenFileDialogClosed(NOpenFileDialogResult arg)
        {
            // Only the first selected file is used, and its length is checked before it is opened.
            // A decode failure is reported and leaves the current snapshot in place.
            if (arg.Result == ENCommonDialogResult.OK)
            {
                var fileInfo = arg.Files[0];
                if (fileInfo.Length > Maxfilesize)
                {
                    ApplicationContext.Current.WindowManager.ShowError(Resources.SR.FileLargeErrorMessage, string.Format(Resources.SR.ImportLargeImageErrorMessage, Resources.SR.MaxImageSize));
                    return;
                }
                try
                {
                    this.Snapshot = NImage.FromStream(arg.Files[0].OpenRead());

                    this.NativeWindowViewModel.Footer.OkCancel.OkButton.Enabled = true;
                    this.previousSaveButtonState = true;
                }
                catch (Exception ex)
                {
                    ApplicationContext.Current.WindowManager.ShowDetailedError(Resources.SR.Error, ex.Message, ex);
                }
            }
        }

        private void ResetDrawSelectBox()
        {
            this.drawSelectBox.Visibility = ENVisibility.Collapsed;
            // Restores the minimum size, which CropButton_Click may have raised for narrow images.
            this.drawSelectBox.MinSize = new NSize(this.minPictureSize, this.minPictureSize);
        }

        private void TakeSnapshotButton_Click(NEventArgs arg)
        {
            this.takingPicture = true;
            // Needs an image in the feed box; the snapshot button is enabled only after the first
            // frame is shown.
            this.Snapshot = SquareImage((NImage)cameraFeedImageBox.Image.DeepClone());
            this.takingPicture = false;
            this.NativeWindowViewModel.Footer.OkCancel.OkButton.Enabled = true;
            this.previousSaveButtonState = true;

        }

        /// <summary>
        /// The translucent fill (alpha 128) and the stroke shared by the selection box and its
        /// markers; a marker turns white while it is held.
        /// </summary>
        private static readonly NColor OverlayFillColor = new NColor(NColor.LightBlue, 128);
        private static readonly NColor OverlayStrokeColor = NColor.DarkBlue;

        #endregion
    }
}
