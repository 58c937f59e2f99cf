/*
 * Scales an image of four bytes per pixel by nearest-neighbour sampling into a fresh buffer, which
 * then replaces the target's pixels through SetPixels.
 */
using ImageTools;

namespace Renvenor.Entrapass.Framework.ImageTools
{
    /// <summary>
    /// Resizes by taking, for each target pixel, the source pixel it falls on.
    /// </summary>
    public class NearestNeighborResizer : IImageResizer
    {
        public void Resize(ImageBase source, ImageBase target, int width, int height)
        {
            var pixels = new byte[width * height * 4];
            for (var y = 0; y < height; y++)
            {
                // Integer division floors the scaled row: with a source 10 pixels high and a
                // target 4 high, target rows 0 to 3 read source rows 0, 2, 5 and 7.
                var sourceRow = y * source.PixelHeight / height;
                for (var x = 0; x < width; x++)
                {
                    var sourceIndex = (sourceRow * source.PixelWidth + x * source.PixelWidth / width) * 4;
                    System.Array.Copy(source.Pixels, sourceIndex, pixels, (y * width + x) * 4, 4);
                }
            }

            target.SetPixels(width, height, pixels);
        }
    }
}
