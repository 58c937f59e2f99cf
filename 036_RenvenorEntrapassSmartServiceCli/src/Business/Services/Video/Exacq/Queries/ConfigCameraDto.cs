/*
 * Holds one camera from the configuration reply: id, state, PTZ and disabled values as ints,
 * format codes, and a stream id.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Video.Exacq.Queries
{
    public class ConfigCameraDto
    {
        public string Id { get; set; }
        public int State { get; set; }
        public int Ptz { get; set; }
        public int[] Formats { get; set; }
        public int Disabled { get; set; }
        /// <summary>
        /// Null until set; GetCameraImageCommandQuery fills it on first use.
        /// </summary>
        public uint? StreamId { get; set; }
    }
}
