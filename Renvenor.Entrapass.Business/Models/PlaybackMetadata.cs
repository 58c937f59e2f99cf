using System;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// One span of a camera's recording that holds something (a movement, an alarm or another event).
    /// </summary>
    public class PlaybackMetadata
    {
        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }
    }
}
