// Stand-in for the Nevron Open Vision library (Nevron.Nov.Graphics): images and rasters, decoded and
// encoded through System.Drawing. Plain, nothing is drawn.
using System;
using System.IO;

namespace Nevron.Nov.Graphics
{
    public class NImage
    {
        public NImage()
        {
        }

        public NImage(NImageSource imageSource)
        {
            ImageSource = imageSource;
        }

        public NImage(NRaster raster) : this(new NRasterImageSource(raster)) { }

        /// <summary>An image read from the file the uri names.</summary>
        public NImage(NUri uri) : this(new NBytesImageSource(File.ReadAllBytes(uri.Value))) { }

        public NImageSource ImageSource { get; }

        public void Save(Stream stream, NImageFormat format)
        {
            var data = ImageSource.GetEncodedData(format, null).Data;
            stream.Write(data, 0, data.Length);
        }

        public double Width => ImageSource?.CreateRaster()?.Width ?? 0;
        public double Height => ImageSource?.CreateRaster()?.Height ?? 0;

        public NImage DeepClone() => new NImage(ImageSource);

        public static NImage FromBytes(byte[] bytes) => new NImage(new NBytesImageSource(bytes));

        public static NImage FromStream(Stream stream)
        {
            var memory = new MemoryStream();
            stream.CopyTo(memory);
            return FromBytes(memory.ToArray());
        }

        public static NImage FromRaster(NRaster raster) => new NImage(new NRasterImageSource(raster));

        public static NImage FromResource(NEmbeddedResource resource) =>
            new NImage(new NEmbeddedResourceImageSource(new NEmbeddedResourceRef(resource)));
    }

    /// <summary>An encoded image format (hands on to System.Drawing's codecs).</summary>
    public class NImageFormat
    {
        NImageFormat(System.Drawing.Imaging.ImageFormat format)
        {
            Format = format;
        }

        internal System.Drawing.Imaging.ImageFormat Format { get; }

        public static readonly NImageFormat Jpeg = new NImageFormat(System.Drawing.Imaging.ImageFormat.Jpeg);
    }

    public class NJpegEncoderSettings
    {
    }

    /// <summary>Encoded image bytes.</summary>
    public class NImageData
    {
        public NImageData(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; }

        public NRaster Decode() => NRaster.Decode(Data);
    }

    public abstract class NImageSource
    {
        public abstract byte[] GetEncodedData();

        /// <summary>The image encoded in the given format.</summary>
        public NImageData GetEncodedData(NImageFormat format, NJpegEncoderSettings settings)
        {
            // The settings argument is never passed on to the encoder, so JPEG output always uses
            // System.Drawing's default quality in this stub, while the Nevron library encodes with
            // the given JPEG encoder settings.
            var raster = CreateRaster();
            return new NImageData(raster == null ? new byte[0] : raster.Encode(format.Format));
        }

        public virtual NRaster CreateRaster() => NRaster.Decode(GetEncodedData());
    }

    public class NBytesImageSource : NImageSource
    {
        public NBytesImageSource(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; }
        public byte[] Bytes => Data;

        public override byte[] GetEncodedData() => Data;
    }

    public class NEmbeddedResourceImageSource : NImageSource
    {
        public NEmbeddedResourceImageSource(NEmbeddedResourceRef resourceRef, int pixelSize = 0, bool autoSaveChanges = false, bool animated = false)
        {
            Animated = animated;
            ResourceRef = resourceRef;
            PixelSize = pixelSize;
            AutoSaveChanges = autoSaveChanges;
        }

        public NEmbeddedResourceRef ResourceRef { get; }
        public int PixelSize { get; }
        public bool AutoSaveChanges { get; }
        public bool Animated { get; }

        public override byte[] GetEncodedData() => ResourceRef.Resource.Data;
    }

    public class NRasterImageSource : NImageSource
    {
        public NRasterImageSource(NRaster raster)
        {
            Raster = raster;
        }

        public NRaster Raster { get; }

        public override byte[] GetEncodedData() => Raster.Encode(System.Drawing.Imaging.ImageFormat.Png);

        public override NRaster CreateRaster() => Raster;
    }

    /// <summary>A 32-bit ARGB pixel grid, row by row.</summary>
    public class NRaster
    {
        public NRaster(int width, int height)
        {
            Width = width;
            Height = height;
            Pixels = new int[width * height];
        }

        public int Width { get; }
        public int Height { get; }
        public int[] Pixels { get; }

        public NRaster CreateSubRaster(int x, int y, int width, int height)
        {
            var result = new NRaster(width, height);
            for (int row = 0; row < height; row++)
            {
                Array.Copy(Pixels, (y + row) * Width + x, result.Pixels, row * width, width);
            }
            return result;
        }

        public NRaster RotateClockwise()
        {
            var result = new NRaster(Height, Width);
            for (int row = 0; row < Height; row++)
            {
                for (int col = 0; col < Width; col++)
                {
                    result.Pixels[col * Height + (Height - 1 - row)] = Pixels[row * Width + col];
                }
            }
            return result;
        }

        internal static NRaster Decode(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return null;
            }
            using (var stream = new MemoryStream(data))
            using (var bitmap = new System.Drawing.Bitmap(stream))
            {
                var raster = new NRaster(bitmap.Width, bitmap.Height);
                for (int row = 0; row < bitmap.Height; row++)
                {
                    for (int col = 0; col < bitmap.Width; col++)
                    {
                        raster.Pixels[row * bitmap.Width + col] = bitmap.GetPixel(col, row).ToArgb();
                    }
                }
                return raster;
            }
        }

        internal byte[] Encode(System.Drawing.Imaging.ImageFormat format)
        {
            using (var bitmap = new System.Drawing.Bitmap(Width, Height))
            using (var stream = new MemoryStream())
            {
                for (int row = 0; row < Height; row++)
                {
                    for (int col = 0; col < Width; col++)
                    {
                        bitmap.SetPixel(col, row, System.Drawing.Color.FromArgb(Pixels[row * Width + col]));
                    }
                }
                bitmap.Save(stream, format);
                return stream.ToArray();
            }
        }
    }
}
