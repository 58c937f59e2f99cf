/*
 * Maps an image file extension to a short format name.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public static class PictureType
    {
        /// <summary>
        /// Matching ignores case through ToUpper, so ".Jpeg" gives "jpg". An unknown extension such
        /// as ".webp", or one written without the dot, also falls back to "jpg".
        /// </summary>
        public static string GetPictureFormat(string imageFileExtension)
        {
            switch (imageFileExtension.ToUpper())
            {
                case ".BMP":
                    return "bmp";
                case ".GIF":
                    return "gif";
                case ".JPG":
                case ".JPEG":
                    return "jpg";
                case ".PNG":
                    return "png";
                case ".TIF":
                case ".TIFF":
                    return "tiff";
                default:
                    return "jpg";
            }
        }
    }
}
