/*
 * An image button, optionally with a text label, that shows one of four stored images chosen by
 * ImageState, plus a static factory that builds preset buttons by action. The inner ImageBox is
 * created in the parameterless constructor, which every other constructor calls first, so the
 * image setters can update it. Setting any image, and every arrange pass, reruns UpdateImage to
 * show the variant matching ImageState. SetContent rebuilds the content from Text: either the
 * image alone, or the image and a new label in an NPairBox whose gap comes from the Spacing
 * property and is refreshed at each measure.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{
    using System;
    using Nevron.Nov.Dom;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.UI;
    using Renvenor.Entrapass.Web.UI.Resources;


    public class CImageButton : NButton, IImageButton
    {
        /// <summary>
        /// Creates the schema before adding slots to it. ImageState (default Normal) is styleable
        /// and affects arrange; Spacing (default 0) is styleable and affects measure, matching
        /// where ArrangeContent and MeasureContent read them.
        /// </summary>
        static CImageButton()
        {
            CImageButtonSchema = NSchema.Create(typeof(CImageButton), NButton.NButtonSchema);
            ImageStateProperty = CImageButtonSchema.AddSlot("ImageState", typeof(ImageState), ImageState.Normal);
            ImageStateProperty.SetAffectsArrange(true);
            ImageStateProperty.SetStyleable(true);

            SpacingProperty = CImageButtonSchema.AddSlot("Spacing", typeof(double), 0d);
            SpacingProperty.SetAffectsMeasure(true);
            SpacingProperty.SetStyleable(true);
        }

        /// <summary>
        /// ImageBox starts with the NormalImage getter's result, which with no image set yet is a
        /// new empty NImage; the box uses a fit-and-align texture mapping.
        /// </summary>
        public CImageButton()
        {
            ImageBox = new NImageBox(NormalImage)
            {
                ImageMapping = new NFitAndAlignTextureMapping()
            };
        }

        /// <summary>
        /// Builds an image-only button: the content is the image box itself, tagged with the
        /// ImageOnlyButton user class, without going through SetContent.
        /// </summary>
        public CImageButton(NImage normalImage) : this()
        {
            NormalImage = normalImage;
            Content = ImageBox;
            UserClass = "ImageOnlyButton";
        }

        /// <summary>
        /// Text is stored before SetContent, which reads it to decide between image-only and
        /// image-plus-label content.
        /// </summary>
        public CImageButton(NImage normalImage, string text) : this()
        {
            NormalImage = normalImage;
            Text = text;
            SetContent();
        }

        /// <summary>
        /// Can be called again after Text changes; each call with non-empty text makes a new label
        /// and a new pair box.
        /// </summary>
        public void SetContent()
        {
            // Clears the old pair box's first box so that ImageBox is detached from it before
            // being placed in the new content.
            NPairBox oldPairBox = Content as NPairBox;
            if (oldPairBox != null)
            {
                oldPairBox.Box1 = null;
            }

            // Null or empty text makes the image box the whole content and tags the button
            // ImageOnlyButton; the other branch leaves UserClass as it was.
            if (String.IsNullOrEmpty(Text))
            {
                Content = ImageBox;
                UserClass = "ImageOnlyButton";
            }
            else
            {
                Label = new NLabel(Text);

                // Spacing is copied now and again at each measure, so later changes to Spacing
                // reach this pair box.
                Content = new NPairBox(ImageBox, Label)
                {
                    BoxesRelation = ENPairBoxRelation.FirstWidthAndSecondHeightRelative,
                    Spacing = Spacing,
                };
            }
        }

        // Properties
        public ImageState ImageState
        {
            get { return (ImageState)GetValue(ImageStateProperty); }
            set { SetValue(ImageStateProperty, value); }
        }

        public double Spacing
        {
            get { return (double)GetValue(SpacingProperty); }
            set { SetValue(SpacingProperty, value); }
        }

        /// <summary>
        /// While its field is null, each image getter returns a fresh empty NImage without storing
        /// it, so callers never get null; each setter stores the value and refreshes the shown
        /// image at once.
        /// </summary>
        private NImage normalImage;
        public NImage NormalImage
        {
            get
            {
                if (normalImage == null)
                {
                    return new NImage();
                }
                return normalImage;
            }
            set
            {
                normalImage = value;
                UpdateImage();
            }
        }

        private NImage normalImageAlpha30;
        public NImage NormalImageAlpha30
        {
            get
            {
                if (normalImageAlpha30 == null)
                {
                    return new NImage();
                }
                return normalImageAlpha30;
            }
            set
            {
                normalImageAlpha30 = value;
                UpdateImage();
            }
        }

        private NImage inverseImage;
        public NImage InverseImage
        {
            get
            {
                if (inverseImage == null)
                {
                    return new NImage();
                }
                return inverseImage;
            }
            set
            {
                inverseImage = value;
                UpdateImage();
            }
        }

        private NImage inverseImageAlpha30;
        public NImage InverseImageAlpha30
        {
            get
            {
                if (inverseImageAlpha30 == null)
                {
                    return new NImage();
                }
                return inverseImageAlpha30;
            }
            set
            {
                inverseImageAlpha30 = value;
                UpdateImage();
            }
        }

        /// <summary>
        /// Set by the parameterless constructor and moved between content layouts by SetContent.
        /// </summary>
        public NImageBox ImageBox { get; set; }

        public NLabel Label { get; set; }

        /// <summary>
        /// A plain CLR property, not a DOM slot: changing it has no visible effect until SetContent
        /// is called.
        /// </summary>
        public string Text { get; set; }

        protected override void ArrangeContent(NRectangle ca)
        {
            // After the base arrange, UpdateImage reapplies the image for the current ImageState,
            // which is how a state change becomes visible.
            base.ArrangeContent(ca);
            UpdateImage();
        }

        /// <summary>
        /// States outside the four cases leave ImageBox.Image unchanged. For example,
        /// InverseAlpha30 on a button whose inverseImageAlpha30 was never set shows an empty image.
        /// </summary>
        private void UpdateImage()
        {
            switch (ImageState)
            {
                case ImageState.Normal:
                    ImageBox.Image = NormalImage;
                    break;
                case ImageState.NormalAlpha30:
                    ImageBox.Image = NormalImageAlpha30;
                    break;
                case ImageState.Inverse:
                    ImageBox.Image = InverseImage;
                    break;
                case ImageState.InverseAlpha30:
                    ImageBox.Image = InverseImageAlpha30;
                    break;
            }
        }

        protected override NSize MeasureContent(bool defaultMeasure)
        {
            // Only applies when the content is a pair box; image-only content has no gap.
            NPairBox pairBox = Content as NPairBox;
            if (pairBox != null)
            {
                pairBox.Spacing = Spacing;
            }

            return base.MeasureContent(defaultMeasure);
        }

        /// <summary>
        /// Builds and configures a T through the IImageButton interface, then calls SetContent so
        /// the content matches the chosen Text. Actions not listed throw an Exception naming the
        /// action.
        /// </summary>
        public static T CreateButton<T>(ButtonActionType buttonActionType, string butttonLabel = "") where T : IImageButton, new()
        {
            T imageButton = new T();

            switch (buttonActionType)
            {
                case ButtonActionType.Add:
                    // Only Add uses butttonLabel, and only when it differs from String.Empty: the
                    // default "" gives SR.Add, "New" gives "New", and null gives a null Text,
                    // which SetContent treats as image-only.
                    imageButton = new T()
                    {
                        NormalImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_plus_sign_normal_small_png,
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_plus_sign_inverse_small_png,

                        Text = butttonLabel == String.Empty ?
                               Renvenor.Entrapass.Web.UI.Resources.SR.Add :
                               butttonLabel,
                    };
                    // Only the Add button gets a fixed 17 by 17 image box size.
                    imageButton.ImageBox.PreferredSize = new NSize(17, 17);
                    break;
                case ButtonActionType.Duplicate:
                    imageButton = new T()
                    {
                        NormalImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_duplicate_normal_small_png,
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_duplicate_inverse_small_png,

                        Text = Renvenor.Entrapass.Web.UI.Resources.SR.Duplicate,
                    };
                    break;
                case ButtonActionType.Delete:
                    imageButton = new T()
                    {
                        NormalImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_bin_normal_small_png,
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_bin_inverse_small_png,

                        Text = Renvenor.Entrapass.Web.UI.Resources.SR.Delete,
                    };
                    break;
                case ButtonActionType.Edit:
                    imageButton = new T()
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_edit_inverse_small_png,
                        NormalImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_edit_normal_small_png,

                        Text = Renvenor.Entrapass.Web.UI.Resources.SR.Edit,
                    };
                    break;
                // GridView, TableList and Remove set no Text, so SetContent turns them into
                // image-only buttons.
                case ButtonActionType.GridView:
                    imageButton = new T()
                    {
                        NormalImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_grid_view_normal_png,
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_grid_view_inverse_png,
                    };
                    break;
                case ButtonActionType.TableList:
                    imageButton = new T()
                    {
                        NormalImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_list_view_normal_png,
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_list_view_inverse_png,
                    };
                    break;
                // Reset adds an alpha-30 normal image, and Remove below fills all four variants.
                case ButtonActionType.Reset:
                    imageButton = new T()
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_erase_inverse_small_png,
                        NormalImageAlpha30 = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_erase_normal_30_small_png,
                        NormalImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_erase_normal_small_png,

                        Text = Renvenor.Entrapass.Web.UI.Resources.SR.Reset,
                    };
                    break;
                case ButtonActionType.Remove:
                    imageButton = new T()
                    {
                        NormalImageAlpha30 = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_bin_normal_30_small_png,
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_bin_inverse_small_png,
                        InverseImageAlpha30 = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_bin_inverse_30_small_png,
                        NormalImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_bin_normal_small_png,
                    };
                    break;
                case ButtonActionType.Export:
                    imageButton = new T()
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_circle_arrow_up_inverse_small_png,
                        NormalImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_circle_arrow_up_normal_small_png,

                        Text = Renvenor.Entrapass.Web.UI.Resources.SR.Export,
                    };
                    break;
                default:
                    throw new Exception("CreateButton does not contain action for " + buttonActionType.ToString());
            }
            // Runs after the initializer has set Text and the images, since the content depends on
            // Text.
            imageButton.SetContent();
            return imageButton;
        }

        /// <summary>
        /// Assigned in the static constructor: the schema first, then the two slots added to it.
        /// </summary>
        public static readonly NSchema CImageButtonSchema;
        public static readonly NProperty ImageStateProperty;
        public static readonly NProperty SpacingProperty;
    }
}
