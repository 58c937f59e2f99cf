/*
 * Carries a message and a title, both defaulting to empty strings, for video export events; Empty
 * builds a new instance on each access.
 */
using System;

namespace Renvenor.Entrapass.Web.UI.Operation.Video.VideoContent.VideoExport
{
    public class VideoExportEventArg : EventArgs
    {
        public string Message { get; set; } = string.Empty;
        public string Title { get; set; } = string.Empty;

        public static VideoExportEventArg Empty
        {
            get
            {
                return new VideoExportEventArg();
            }
        }
    }
}
