/*
 * Holds the camera list from the configuration reply, requested as JSON.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Video.Exacq.Queries
{
    public class ConfigDto
    {
        public ConfigCameraDto[] Cameras { get; set; }
    }
}
