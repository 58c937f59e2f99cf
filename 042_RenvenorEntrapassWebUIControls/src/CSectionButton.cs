/*
 * A secondary button that shows one of four images, chosen by a styleable ImageState property. The
 * property is marked as affecting arrange, so changing it directly or through a style leads to
 * ArrangeContent, which swaps the image box's image. The image constructor stores the normal image
 * and tags the button with the "ImageOnlyButton" user class. The three alternate images start as
 * empty NImage instances that callers fill in.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls
{
  public class CSectionButton : CSecondaryButton
  {
    public static readonly NSchema CSectionButtonSchema;
    public static readonly NProperty ImageStateProperty;

    static CSectionButton()
    {
      CSectionButtonSchema = NSchema.Create(typeof(CSectionButton), CSecondaryButtonSchema);
      ImageStateProperty = CSectionButtonSchema.AddSlot(nameof(ImageState), typeof(ImageState), ImageState.Normal);
      ImageStateProperty.SetAffectsArrange(true);
      ImageStateProperty.SetStyleable(true);
    }

    public NImage NormalImageAlpha30 { get; set; } = new NImage();
    public NImage InverseImage { get; set; } = new NImage();
    public NImage InverseImageAlpha30 { get; set; } = new NImage();
    public NImageBox ImageBox { get; set; } = new NImageBox();

    public CSectionButton()
    {
    }
    public CSectionButton(object content)
      : base(content)
    {
    }
    /// <summary>
    /// If the base turns the string into an NLabel, the text stays on one line and is centered.
    /// </summary>
    public CSectionButton(string content)
      : base(content)
    {
      if (Content is NLabel label)
      {
        label.TextWrapMode = ENTextWrapMode.None;
        label.TextAlignment = ENContentAlignment.MiddleCenter;
      }
    }
    public CSectionButton(NImage image)
      : base(new NImageBox())
    {
      NormalImage = image;
      ImageBox = new NImageBox(image);
      Content = this.ImageBox;
      UserClass = "ImageOnlyButton";
    }

    public ImageState ImageState
    {
      get { return (ImageState)GetValue(ImageStateProperty); }
      set { SetValue(ImageStateProperty, value); }
    }
    public NImage NormalImage { get; set; }

    /// <summary>
    /// The image is swapped only when NormalImage is set, which the image constructor or a caller
    /// does; otherwise the image box is left alone. A state outside the four cases also leaves it
    /// unchanged.
    /// </summary>
    protected override void ArrangeContent(NRectangle ca)
    {
      base.ArrangeContent(ca);

      if (NormalImage != null)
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
    }
  }
}
