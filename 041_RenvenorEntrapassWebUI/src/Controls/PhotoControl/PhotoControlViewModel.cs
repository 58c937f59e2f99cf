/*
 * Holds a photo control's state as named properties, stored through the base class's GetProperty
 * and SetProperty. The raw image bytes are the source value, and the decoded image and its fill
 * are derived from them. Setting ImageData rebuilds Image and ImageFill and then raises
 * ImageChanged, so listeners already see both derived values updated.
 */
using System;
using Nevron.Nov.Graphics;

namespace Renvenor.Entrapass.Web.UI.Controls.PhotoControl
{
    public class PhotoControlViewModel : ViewModelBase
    {
        #region Events

        public event EventHandler ImageChanged;

        #endregion

        #region Properties

        public bool ReadOnly
        {
            get => base.GetProperty<bool>("ReadOnly");

            set => base.SetProperty(value, "ReadOnly");
        }

        public bool Enabled
        {
            get => base.GetProperty(true, "Enabled");

            set => base.SetProperty(value, "Enabled");
        }

        public bool DeleteEnabled
        {
            // Reads false whenever Enabled is false, whatever value was stored.
            get => this.Enabled && base.GetProperty(false, "DeleteEnabled");

            set => base.SetProperty(value, "DeleteEnabled");
        }

        public bool IsDeleted
        {
            // Defaults to true until a value is assigned.
            get => base.GetProperty(true, "IsDeleted");

            set => base.SetProperty(value, "IsDeleted");
        }

        public NImageFill ImageFill
        {
            get => base.GetProperty<NImageFill>("ImageFill");

            // Private, so it changes only as a side effect of assigning ImageData.
            private set => base.SetProperty(value, "ImageFill");
        }

        public NImage Image
        {
            get => base.GetProperty<NImage>("Image");

            private set => base.SetProperty(value, "Image");
        }

        public byte[] ImageData
        {
            get => base.GetProperty<byte[]>("ImageData");
            set
            {
                base.SetProperty(value, "ImageData");

                // Null clears both derived values instead of decoding. Image must be assigned
                // before the next line, because the fill is built from it.
                this.Image = value == null ? null : NImage.FromBytes(value);
                this.ImageFill = value == null ? null : new NImageFill(Image);

                this.ImageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
