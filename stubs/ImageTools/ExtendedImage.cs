// Stands for the ImageTools library (ImageTools.ExtendedImage, ImageBase, IImageResizer): an image
// held as four bytes per pixel (blue, green, red, alpha), loaded from a stream by the registered
// decoders. Loading ends with LoadingCompleted or LoadingFailed; a handler attached after the
// load has ended still receives that event once.
using System;
using System.IO;
using ImageTools.IO;

namespace ImageTools
{
    public class ImageBase
    {
        public int PixelWidth { get; private set; }

        public int PixelHeight { get; private set; }

        public byte[] Pixels { get; private set; }

        public void SetPixels(int width, int height, byte[] pixels)
        {
            PixelWidth = width;
            PixelHeight = height;
            Pixels = pixels;
        }
    }

    public interface IImageResizer
    {
        void Resize(ImageBase source, ImageBase target, int width, int height);
    }

    public class ExtendedImage : ImageBase
    {
        private EventHandler loadingCompleted;
        private EventHandler<UnhandledExceptionEventArgs> loadingFailed;
        private EventArgs pendingCompleted;
        private UnhandledExceptionEventArgs pendingFailed;

        public event EventHandler LoadingCompleted
        {
            add
            {
                loadingCompleted += value;
                if (pendingCompleted != null)
                {
                    var args = pendingCompleted;
                    pendingCompleted = null;
                    value(this, args);
                }
            }
            remove { loadingCompleted -= value; }
        }

        public event EventHandler<UnhandledExceptionEventArgs> LoadingFailed
        {
            add
            {
                loadingFailed += value;
                if (pendingFailed != null)
                {
                    var args = pendingFailed;
                    pendingFailed = null;
                    value(this, args);
                }
            }
            remove { loadingFailed -= value; }
        }

        public void SetSource(Stream stream)
        {
            try
            {
                Decoders.Decode(stream, this);
            }
            catch (Exception ex)
            {
                var failed = new UnhandledExceptionEventArgs(ex, false);
                if (loadingFailed == null)
                    pendingFailed = failed;
                else
                    loadingFailed(this, failed);
                return;
            }

            if (loadingCompleted == null)
                pendingCompleted = EventArgs.Empty;
            else
                loadingCompleted(this, EventArgs.Empty);
        }

        /// <summary>
        /// The height follows the width, keeping the image's proportions.
        /// </summary>
        public static ExtendedImage Resize(ExtendedImage source, int width, IImageResizer resizer)
        {
            var target = new ExtendedImage();
            resizer.Resize(source, target, width, Math.Max(1, source.PixelHeight * width / source.PixelWidth));
            return target;
        }
    }
}
