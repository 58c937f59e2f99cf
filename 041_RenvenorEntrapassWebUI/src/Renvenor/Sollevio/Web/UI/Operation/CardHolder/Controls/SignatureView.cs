/*
 * Shows a modal window where a cardholder signature image can be chosen, cleared and confirmed.
 * Show builds the view, wraps it in a 500 by 475 modal native window and wires bindings before
 * displaying it. SetBindings needs a view model, so it runs only after construction. The reset
 * button, the image box and the OK button follow the view model's state through one-way bindings.
 * The choose and reset buttons call into the view model, while OK and Cancel record a window
 * result and close the window.
 */
using System;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder.Controls
{
    public class SignatureView : WindowViewBase
    {
        private readonly int? cardId;

        private NStackPanel signatureLayoutPanel;
        private NStackPanel signatureContentPanel;
        private NStackPanel signatureImagePanel;
        private NButton chooseImageButton;
        private NButton resetImageButton;
        private NImageBox signatureImageBox;

        private NStackPanel footerPanel;
        private UI.Controls.COkCancel okCancelButton;

        /// <summary>
        /// Builds the window's name from the operation and cardholder sections and creates every
        /// widget, so each panel and button exists before any binding runs.
        /// </summary>
        private SignatureView() : base(
            ViewNameHelper.CreateViewName(
                ViewTopSection.Operation,
                ViewSubSection.Cardholder,
                CardholderComponents.Signature))
        {
            InitializeComponents();
        }

        /// <summary>
        /// The title depends only on whether an image was passed in: null means adding a signature,
        /// and anything else means editing one.
        /// </summary>
        public SignatureView(int cardId, NImage signatureImage) : this()
        {
            Title = signatureImage is null ? SR.AddSignature : SR.EditSignature;

            this.cardId = cardId;

            // The view model gets a copy of the image and works out its flags from it. A non-null
            // image starts with both reset and save enabled.
            ViewModel = new SignatureViewModel(this.cardId.Value, signatureImage);
        }

        public event EventHandler CloseWindow;

        /// <summary>
        /// Gets or sets the <see cref="ViewModel"/> property.
        /// </summary>
        public SignatureViewModel ViewModel { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="SignatureImage"/> property.
        /// </summary>
        public NImage SignatureImage
        {
            // Reads and writes go straight to the view model. Setting this therefore changes the
            // reset, upload and save flags too.
            get => ViewModel.ImageFile;
            set => ViewModel.ImageFile = value;
        }

        protected override NWidget GetContentWidget()
        {
            return signatureLayoutPanel;
        }

        /// <summary>
        /// Must run after ViewModel is assigned, because every binding and command below reads it.
        /// </summary>
        public void SetBindings()
        {
            this.Binding(ViewModel, m => m.IsResetButtonEnabled).On(resetImageButton, t => t.Enabled).OneWay();

            this.Binding(ViewModel, m => m.ImageFile).On(signatureImageBox, t => t.Image).OneWay();

            // The OK button's Enabled state follows CanSave. This replaces the false value set
            // while the widgets were built.
            this.Binding(ViewModel, m => m.CanSave).On(okCancelButton.OkButton, t => t.Enabled).OneWay();

            // Ok
            this.Command(ViewModel, m => () =>
            {
                // The result is set before Close so that whoever opened the window can tell
                // confirm from cancel.
                NativeWindowViewModel.WindowResult = ENWindowResult.OK;
                NativeWindowViewModel.Close();
            }).ClickOn(okCancelButton.OkButton);

            //Cancel
            this.Command(ViewModel, m => () =>
            {
                NativeWindowViewModel.WindowResult = ENWindowResult.Cancel;
                NativeWindowViewModel.Close();
            }).ClickOn(okCancelButton.CancelButton);

            // Picking a file runs asynchronously. The image box updates through the ImageFile
            // binding once the dialog closes.
            this.Command(ViewModel, m => () => ViewModel.OpenFileDialog()).ClickOn(chooseImageButton);

            this.Command(ViewModel, m => () => ViewModel.ResetImage()).ClickOn(resetImageButton);
        }

        public static SignatureView Show(int cardId, NImage signatureImage)
        {
            var view = ViewManager.Create(() => new SignatureView(cardId, signatureImage));

            // OkCancel is false because the view draws its own OK/Cancel footer.
            var windowModel = new NativeWindowViewModel(view)
            {
                Modal = true,
                OkCancel = false,
                Width = 500,
                Height = 475,
            };

            // Bindings are wired before the window is shown, so the first display already shows
            // the view model's state.
            view.SetBindings();

            ApplicationContext.Current.WindowManager.Show(windowModel);

            return view;
        }

        private void InitializeComponents()
        {
            // Set button(s)
            chooseImageButton = new NButton(SR.ChooseFile) { MinWidth = 170 };
            resetImageButton = new NButton(SR.Reset) { MinWidth = 75 };

            // Set image box
            signatureImageBox = new NImageBox
            {
                Border = NBorder.CreateFilledBorder(NColor.Black),
                BorderThickness = new NMargins(1),
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center,
                MinWidth = 250,
                MaxWidth = 250,
                MinHeight = 250,
                MaxHeight = 250,
                BackgroundFill = new NColorFill(NColor.White)
            };

            // Create signature layout
            signatureLayoutPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom
            };

            // Create content layout
            signatureContentPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                FillMode = ENStackFillMode.None,
                FitMode = ENStackFitMode.None,

                HorizontalPlacement = ENHorizontalPlacement.Center,
                HorizontalSpacing = 7,
                Margins = new NMargins(0, 50, 0, 25)
            };

            // Create picture panel
            signatureImagePanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                FillMode = ENStackFillMode.None,
                FitMode = ENStackFitMode.None,
                HorizontalPlacement = ENHorizontalPlacement.Center
            };

            // Set content
            signatureContentPanel.Add(chooseImageButton);
            signatureContentPanel.Add(resetImageButton);
            signatureImagePanel.Add(signatureImageBox);

            // Set footer
            okCancelButton = new UI.Controls.COkCancel(SR.Ok)
            {
                HorizontalPlacement = ENHorizontalPlacement.Right
            };

            // The button stays disabled until the CanSave binding says otherwise, so nothing can
            // be confirmed before bindings exist.
            okCancelButton.OkButton.Enabled = false;

            footerPanel = new NStackPanel()
            {
                UserClass = "Footer",

                Margins = new NMargins(0, 25, 0, 0),
                VerticalPlacement = ENVerticalPlacement.Bottom,

                Border = NBorder.CreateFilledBorder(NColor.Black)
            };
            footerPanel.Add(okCancelButton);

            // Create layout
            signatureLayoutPanel = new NStackPanel();

            signatureLayoutPanel.Add(signatureContentPanel);
            signatureLayoutPanel.Add(signatureImagePanel);

            signatureLayoutPanel.Add(footerPanel);
        }
    }
}
