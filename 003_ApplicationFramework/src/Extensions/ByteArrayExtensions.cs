using System.IO;
using System.Linq;

namespace ApplicationFramework.Extensions
{
    public static class ByteArrayExtensions
    {
        public static Stream ConvertToStream(this byte[] bytes)
        {
            return new MemoryStream(bytes);
        }

        /// <summary>
        /// The file extension, with its dot, of the image format that the leading bytes announce;
        /// empty when they announce none of JPEG, PNG, GIF, BMP or TIFF.
        /// </summary>
        public static string GetImageExtension(this byte[] bytes)
        {
            if (StartsWith(bytes, 0xFF, 0xD8))
                return ".jpg";
            if (StartsWith(bytes, 0x89, 0x50, 0x4E, 0x47))
                return ".png";
            if (StartsWith(bytes, 0x47, 0x49, 0x46, 0x38))
                return ".gif";
            if (StartsWith(bytes, 0x42, 0x4D))
                return ".bmp";
            if (StartsWith(bytes, 0x49, 0x49, 0x2A, 0x00) || StartsWith(bytes, 0x4D, 0x4D, 0x00, 0x2A))
                return ".tif";
            return string.Empty;
        }

        private static bool StartsWith(byte[] bytes, params byte[] signature)
        {
            return bytes.Length >= signature.Length && bytes.Take(signature.Length).SequenceEqual(signature);
        }
    }
}
