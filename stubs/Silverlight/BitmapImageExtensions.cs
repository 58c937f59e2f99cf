// Stands for Silverlight's BitmapImage.SetSource(Stream), which WPF lacks: the image is decoded
// from the stream at once, so the stream can be closed afterwards.
using System.IO;

namespace System.Windows.Media.Imaging
{
    public static class BitmapImageExtensions
    {
        extension(BitmapImage image)
        {
            public void SetSource(Stream stream)
            {
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
            }
        }
    }
}
