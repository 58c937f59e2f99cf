using System;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// The period of recorded video that a playback search asks for.
    /// </summary>
    public class PlaybackSearchCriteria
    {
        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }
    }
}
