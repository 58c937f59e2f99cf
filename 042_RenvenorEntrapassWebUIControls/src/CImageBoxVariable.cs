namespace Renvenor.Entrapass.Web.UI.Controls
{
    using Nevron.Nov.Dom;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.UI;
    using Renvenor.Entrapass.Web.UI.Resources;

    /// <summary>
    /// Image box that switches among four images by ImageState, on each arrange pass.
    /// </summary>
    public class CImageBoxVariable : NImageBox
    {
        static CImageBoxVariable()
        {
            CImageBoxVariableSchema = NSchema.Create(typeof(CImageBoxVariable), NImageBox.NImageBoxSchema);
            ImageStateProperty = CImageBoxVariableSchema.AddSlot("ImageState", typeof(ImageState), ImageState.Normal);
            // Because the state affects arrange, changing it re-runs ArrangeContent, which swaps
            // the image.
            ImageStateProperty.SetAffectsArrange(true);
            ImageStateProperty.SetStyleable(true);
        }

        /// <summary>
        /// Unset images default to empty NImage objects, so an unset state shows nothing instead of
        /// failing.
        /// </summary>
        public NImage NormalImage { get; set; } = new NImage();

        public NImage NormalImageAlpha30 { get; set; } = new NImage();

        public NImage InverseImage { get; set; } = new NImage();

        public NImage InverseImageAlpha30 { get; set; } = new NImage();

        public CImageBoxVariable()
        {
        }

        /// <summary>
        /// The parameterless constructor leaves Image unset until the first arrange.
        /// </summary>
        public CImageBoxVariable(NImage image) : base(image)
        {
            NormalImage = image;
            Image = NormalImage;
        }

        public ImageState ImageState
        {
            get { return (ImageState)GetValue(ImageStateProperty); }
            set { SetValue(ImageStateProperty, value); }
        }

        protected override void ArrangeContent(NRectangle ca)
        {
            // Swaps the image after the base arrange, so the layout is worked out with the
            // previous image.
            base.ArrangeContent(ca);

            switch (ImageState)
            {
                case ImageState.Normal:
                    Image = NormalImage;
                    break;
                case ImageState.NormalAlpha30:
                    Image = NormalImageAlpha30;
                    break;
                case ImageState.Inverse:
                    Image = InverseImage;
                    break;
                case ImageState.InverseAlpha30:
                    Image = InverseImageAlpha30;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets only normal and inverse images; the 30 percent states stay empty, so they show
        /// nothing.
        /// </summary>
        public static CImageBoxVariable CreateImageBox(ImageType imageType)
        {
            // Unmatched types return this empty box and do not throw.
            CImageBoxVariable imageBox = new CImageBoxVariable();
            switch (imageType)
            {
                case ImageType.Supervise:
                    imageBox = new CImageBoxVariable(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Devices_Status_supervised_normal_small_png)
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Devices_Status_supervised_inverse_small_png,
                    };
                    break;
                case ImageType.Hourglass:
                    imageBox = new CImageBoxVariable(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Devices_Status_hourglass_normal_small_png)
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Devices_Status_hourglass_inverse_small_png,
                    };
                    break;
                case ImageType.edit:
                case ImageType.Edit:
                    imageBox = new CImageBoxVariable(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_edit_normal_small_png)
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_edit_inverse_small_png,
                    };
                    break;
                case ImageType.fullstatus:
                    imageBox = new CImageBoxVariable(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_full_status_normal_small_png)
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_full_status_inverse_small_png,
                    };
                    break;
                case ImageType.byScheduleCalendar:
                    imageBox = new CImageBoxVariable(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Devices_by_schedule_calendar_normal_small_png)
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Devices_by_schedule_calendar_inverse_small_png,
                    };
                    break;
                case ImageType.bySchedule:
                    imageBox = new CImageBoxVariable(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Devices_Status_by_schedule_normal_small_png)
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Devices_Status_by_schedule_inverse_small_png,
                    };
                    break;
                case ImageType.reset:
                    imageBox = new CImageBoxVariable(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Devices_Status_reset_normal_small_png)
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Devices_Status_reset_inverse_small_png,
                    };
                    break;
                case ImageType.bin:
                    imageBox = new CImageBoxVariable(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_bin_normal_small_png)
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_bin_inverse_small_png,
                    };
                    break;
                case ImageType.activate:
                    imageBox = new CImageBoxVariable(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Devices_Status_activated_normal_small_png)
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Devices_Status_activated_inverse_small_png,
                    };
                    break;
                case ImageType.deactivate:
                    imageBox = new CImageBoxVariable(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Devices_Status_desactivated_normal_small_png)
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Devices_Status_desactivated_inverse_small_png,
                    };
                    break;
                case ImageType.none:
                    imageBox = new CImageBoxVariable(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_none_normal_small_png)
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_none_inverse_small_png,
                    };
                    break;
                case ImageType.video:
                    imageBox = new CImageBoxVariable(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Menu_video_normal_png)
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Menu_video_inverse_png,
                    };
                    break;
                case ImageType.map:
                    imageBox = new CImageBoxVariable(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Devices_map_normal_png)
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Devices_map_inverse_png,
                    };
                    break;
                case ImageType.view:
                    imageBox = new CImageBoxVariable(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_card_view_normal_small_lowquality_png)
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_card_view_inverse_small_lowquality_png,
                    };
                    break;
                case ImageType.FullStatus:
                case ImageType.StatusFullscreen:
                    imageBox = new CImageBoxVariable(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_full_status_normal_small_png)
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_full_status_inverse_small_png,
                    };
                    break;
                case ImageType.Map:
                    imageBox = new CImageBoxVariable(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_map_normal_small_png)
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_map_inverse_small_png,
                    };
                    break;
                case ImageType.Video:
                case ImageType.PlayVideo:
                    imageBox = new CImageBoxVariable(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_take_video_normal_small_png)
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_take_video_inverse_small_png,
                    };
                    break;
                case ImageType.Play:
                    imageBox = new CImageBoxVariable(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_play_normal_small_png)
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_play_inverse_small_png,
                    };
                    break;
                case ImageType.Temporarily:
                    imageBox = new CImageBoxVariable(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Devices_Status_hourglass_normal_small_png)
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Devices_Status_hourglass_inverse_small_png,
                    };
                    break;
                case ImageType.Hide:
                    imageBox = new CImageBoxVariable(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_eye_open_normal_30_small_png)
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_eye_open_inverse_small_30_png,
                    };
                    break;
                case ImageType.Warning:
                    imageBox = new CImageBoxVariable(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_warning_warning_small_png)
                    {
                        InverseImage = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Various_warning_warning_small_png,
                    };
                    break;
            }
            return imageBox;
        }

        public static readonly NSchema CImageBoxVariableSchema;
        public static readonly NProperty ImageStateProperty;
    }
}
