/*
 * Holds the state behind the signature dialog: the current image, the flags derived from it, and
 * the file-picking flow. Every write to ImageFile recomputes the reset, upload and save flags
 * together. SignaturePicture turns raw bytes into an image and a fill. OpenFileDialog sets
 * ImageFile only when the user confirms a choice.
 */
using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder.Controls
{
    public class SignatureViewModel : ViewModelBase
    {
        private int cardId;

        public SignatureViewModel(int cardId, NImage signatureImage)
        {
            this.cardId = cardId;

            ImageFile = signatureImage;
            BarcodeModel = new BarcodeModel();

            // This repeats what the ImageFile setter has just done. With a null image, reset and
            // save both start false.
            IsResetButtonEnabled = signatureImage is not null;
            IsCreationMode = true;
        }

        /// <summary>
        /// Gets or sets the <see cref="SignatureImageFill"/> property.
        /// </summary>
        public NImageFill SignatureImageFill
        {
            get => GetProperty<NImageFill>();
            private set
            {
                if (value is null)
                {
                    // A null fill is swapped for the default placeholder image, so the fill is
                    // never left empty.
                    value = new NImageFill(CResources.Image_Default_defaultuserplaceholder_png);
                }

                SetProperty(value);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ImageFile"/> property.
        /// </summary>
        public NImage ImageFile
        {
            get => GetProperty<NImage>();
            set
            {
                SetProperty(value);

                // All three flags follow whether an image is present. For example, a non-null
                // value turns reset and save on.
                if (value is not null)
                {
                    IsResetButtonEnabled = true;
                    HasImageUploaded = true;
                    CanSave = true;
                }
                else
                {
                    IsResetButtonEnabled = false;
                    HasImageUploaded = false;
                    CanSave = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="SignaturePicture"/> property.
        /// </summary>
        public byte[] SignaturePicture
        {
            get => GetProperty<byte[]>();
            set
            {
                SetProperty(value);

                // Decoding goes through the ImageFile setter, so the flags update as well. Null
                // bytes give a null image and then the placeholder fill.
                ImageFile = SignaturePicture is null ? null : NImage.FromBytes(SignaturePicture);
                SignatureImageFill = ImageFile is null ? null : new NImageFill(ImageFile);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IsCreationMode"/> property.
        /// </summary>
        public bool IsCreationMode
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Gets or sets the <see cref="IsResetButtonEnabled"/> property.
        /// </summary>
        public bool IsResetButtonEnabled
        {
            get => GetProperty<bool>();
            private set => SetProperty(value);
        }

        /// <summary>
        /// Gets or sets the <see cref="HasImageUploaded"/> property.
        /// </summary>
        public bool HasImageUploaded
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Gets or sets the <see cref="CanSave"/> property.
        /// </summary>
        public bool CanSave
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Gets or sets the <see cref="BarcodeModel"/> property.
        /// </summary>
        public BarcodeModel BarcodeModel { get; set; }

        public void ResetImage()
        {
            // Clearing the image sets CanSave to false inside the setter. CanSave is then set back
            // to true afterwards, so a removed signature can still be confirmed, and this line
            // must come last.
            ImageFile = null;
            SignaturePicture = null;
            CanSave = true;
        }

        public void OpenFileDialog()
        {
            var fileOpenDialog = new NOpenFileDialog
            {
                FileTypes = new[]
                {
                    new NFileDialogFileType(SR.ImageFiles, "jpg", "jpeg", "gif", "tiff", "png", "bmp")
                },
                SelectedFilter = 0,
                MultiSelect = false,
                InitialDirectory = System.String.Empty,
                Title = SR.Open_Image_File
            };

            // The handler is attached before the dialog is requested, so the result is not missed
            // when the dialog closes.
            fileOpenDialog.Closed += OnOpenFileDialogClosed;
            fileOpenDialog.RequestShow();
        }

        private void OnOpenFileDialogClosed(NOpenFileDialogResult result)
        {
            switch (result.Result)
            {
                case ENCommonDialogResult.Ok:
                    // Only the first path is used, which matches MultiSelect being off. Going
                    // through the ImageFile setter turns on reset and save.
                    ImageFile = new NImage(new NUri(result.Files[0].Path, ENUriKind.Absolute));
                    break;

                // Cancelled or dismissed dialogs leave the current image and flags untouched.
                case ENCommonDialogResult.Cancel:
                case ENCommonDialogResult.None:
                default:
                    return;
            }
        }
    }
}
