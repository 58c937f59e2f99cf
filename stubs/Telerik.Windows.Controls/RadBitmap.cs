// Stands for Telerik's image editing types (Telerik.Windows.Media.Imaging): RadBitmap holds a
// bitmap (an image element's is its picture at the element's size), and BmpFormatProvider writes it
// as BMP through WPF's encoder.
using System.IO;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Telerik.Windows.Media.Imaging
{
    public class RadBitmap
    {
        public RadBitmap(BitmapSource source)
        {
            Bitmap = source;
        }

        public RadBitmap(Image image)
        {
            var source = (BitmapSource)image.Source;
            Bitmap = new TransformedBitmap(source, new ScaleTransform(image.Width / source.PixelWidth, image.Height / source.PixelHeight));
        }

        public RadBitmap(Stream stream)
        {
            Bitmap = BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
        }

        public BitmapSource Bitmap { get; private set; }
    }
}

namespace Telerik.Windows.Media.Imaging.FormatProviders
{
    public class BmpFormatProvider
    {
        public byte[] Export(RadBitmap image)
        {
            var encoder = new BmpBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(image.Bitmap));
            using (var stream = new MemoryStream())
            {
                encoder.Save(stream);
                return stream.ToArray();
            }
        }
    }
}
