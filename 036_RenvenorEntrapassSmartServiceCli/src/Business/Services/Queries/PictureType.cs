/*
 * Maps an image file extension, with its leading dot and in any letter case, to a short picture
 * format name.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries
{
    public static class PictureType
    {
        public static string GetPictureFormat(string imageFileExtension)
        {
            // A null extension throws here; upper-casing lets ".Jpeg" match ".JPEG" and give
            // "jpg".
            switch (imageFileExtension.ToUpperInvariant())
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

                // Any unlisted extension, including one without its dot such as "png", falls back
                // to "jpg".
                default:
                    return "jpg";
            }
        }
    }
}
