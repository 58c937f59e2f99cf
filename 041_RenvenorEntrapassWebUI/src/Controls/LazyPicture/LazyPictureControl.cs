/*
 * Shows a picture slot that starts on a centered placeholder icon with a loading overlay, then
 * switches to the real image once Picture is set. A single-visible panel holds two children: index
 * 0 is the placeholder panel with the loader stacked on it, and index 1 is the picture box, which
 * draws the image through its background fill. PlaceholderVisibility maps onto that index, and the
 * Picture setter drives both visibility properties. With tooltips enabled, every non-null picture
 * also gets an enlarged rounded preview tooltip.
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls.LazyPicture;

public class LazyPictureControl : ControlBase
{
    private bool                displayTooltip;
    private NSingleVisiblePanel mainPanel;
    private NUserPanel          noPicturePanel;
    private NImageBox           placeholderImageBox;
    private NUserPanel          loaderBackgroundUserPanel;
    private NImageBox           loadingImageBox;
    private NImageBox           pictureImageBox;
    private NImageFill          pictureImageFill;

    /// <summary>
    /// Both flags can apply together; each adds its own style class, and bigPicture also swaps the
    /// placeholder for the larger icon.
    /// </summary>
    public LazyPictureControl(bool displayTooltip = false, bool bigPicture = false)
    {
        this.displayTooltip = displayTooltip;
        InitializeComponents();

        if (displayTooltip)
        {
            mainPanel.AddUserClass("GridView.Small", false);
        }

        if (bigPicture)
        {
            mainPanel.AddUserClass("GridView.Big", false);
            placeholderImageBox.Image = CResources.Image_Various_user_inverse_png;
        }
    }

    public NImage Picture
    {
        get => pictureImageFill.Image;

        set
        {
            // A null value shows the placeholder and removes the tooltip, but it does not clear
            // pictureImageFill or change the loader's visibility.
            if (value == null)
            {
                PlaceholderVisibility = ENVisibility.Visible;
                pictureImageBox.Tooltip = null;
            }
            else
            {
                pictureImageFill.Image  = value;
                // Collapsing the placeholder switches the panel to index 1, the picture box; the
                // loader sits inside the placeholder panel but is hidden separately here.
                PlaceholderVisibility   = ENVisibility.Collapsed;
                LoadingVisibility       = ENVisibility.Collapsed;

                if (displayTooltip)
                {
                    CreatePictureTooltip();
                }
            }
        }
    }

    public ENVisibility PlaceholderVisibility
    {
        // Any index other than 0 reads as Collapsed.
        get => mainPanel.VisibleIndex == 0 ? ENVisibility.Visible : ENVisibility.Collapsed;
        set => mainPanel.VisibleIndex = value == ENVisibility.Visible ? 0 : 1;
    }

    public ENVisibility LoadingVisibility
    {
        get => loaderBackgroundUserPanel.Visibility;
        set => loaderBackgroundUserPanel.Visibility = value;
    }

    public override NWidget GetWidget()
    {
        return mainPanel;
    }

    private void InitializeComponents()
    {
        mainPanel = new NSingleVisiblePanel { UserClass = "UserProfilPanel" };
        noPicturePanel = new NUserPanel { UserClass = "UserNoProfilPanel" };
        mainPanel.Add(noPicturePanel);

        placeholderImageBox = new NImageBox(CResources.Image_Various_user_inverse_small_png);

        // The icon takes 68% of the parent; for a 100-wide parent, width is 100 - 32 = 68 and X is
        // (100 - 68) / 2 = 16, which centers it.
        placeholderImageBox.SetFx(NBoxElement.WidthProperty, "$Parent.Width - ($Parent.Width * 32 / 100)");
        placeholderImageBox.SetFx(NBoxElement.HeightProperty, "$Parent.Height - ($Parent.Height * 32 / 100)");
        placeholderImageBox.SetFx(NBoxElement.XProperty, "($Parent.Width - Width) / 2.0");
        placeholderImageBox.SetFx(NBoxElement.YProperty, "($Parent.Height - Height) / 2.0");

        noPicturePanel.Add(placeholderImageBox);

        // The loader fills the whole placeholder panel and is added after the icon, so it is
        // layered over it.
        loaderBackgroundUserPanel = new NUserPanel { UserClass = "LazyLoaderContainer" };
        loaderBackgroundUserPanel.SetFx(NBoxElement.WidthProperty,  "$Parent.Width");
        loaderBackgroundUserPanel.SetFx(NBoxElement.HeightProperty, "$Parent.Height");

        noPicturePanel.Add(loaderBackgroundUserPanel);

        var lazyLoadResource = new NImage(new NEmbeddedResourceImageSource(
                                                                           new NEmbeddedResourceRef(CResources
                                                                                                               .RIMG_Loading_Lazy_Loader_gif), 0
                                                                           , true));

        loadingImageBox = new NImageBox(lazyLoadResource);

        // The loading image is half the parent's size; for a 100-wide parent it is 50 wide at X =
        // 25.
        loadingImageBox.SetFx(NBoxElement.WidthProperty,  "$Parent.Width - ($Parent.Width * 50 / 100)");
        loadingImageBox.SetFx(NBoxElement.HeightProperty, "$Parent.Height - ($Parent.Height * 50 / 100)");
        loadingImageBox.SetFx(NBoxElement.XProperty,      "($Parent.Width - Width) / 2.0");
        loadingImageBox.SetFx(NBoxElement.YProperty,      "($Parent.Height - Height) / 2.0");

        loaderBackgroundUserPanel.Add(loadingImageBox);

        // Hidden by default
        pictureImageBox = new NImageBox();

        // The image is carried by this fill, not by the box's Image, and the Picture getter and
        // setter both go through it.
        pictureImageFill               = new NImageFill();
        pictureImageBox.BackgroundFill = pictureImageFill;

        // Added second, so it is index 1, the index PlaceholderVisibility uses for the collapsed
        // case.
        mainPanel.Add(pictureImageBox);
    }

    private void CreatePictureTooltip()
    {
        // The preview draws a deep clone of the current image at a fixed 105 by 105, and a corner
        // radius of 50 makes it almost circular.
        var bigPictureImage = new NSingleVisiblePanel
        {
            BackgroundFill = new NImageFill((NImage)pictureImageFill.Image.DeepClone()),
            Border         = NBorder.CreateFilledBorder(NColor.Black),
            MaxWidth       = 105,
            MaxHeight      = 105,
            MinHeight      = 105,
            MinWidth       = 105,
        };

        bigPictureImage.Border.SetRadiuses(50);

        // Each call replaces the previous tooltip; a zero first delay shows it as soon as the
        // pointer is over the picture.
        pictureImageBox.Tooltip = new CTooltip(bigPictureImage)
        {
            FirstShowDelay = 0,
            Position       = ENTooltipPosition.RightBottom,
            HotSpotPadding = new NMargins(5),
        };
    }
}
