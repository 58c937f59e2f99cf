/*
 * Holds optional width, height and quality values for a camera image, each nullable.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    public class CameraImageOptions
    {
        public int? Width { get; set; }

        public int? Height { get; set; }

        public int? Quality { get; set; }
    }
}
