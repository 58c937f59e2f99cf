/*
 * Carries one video frame: its image raster, optional time and position values, the pane index it
 * belongs to, a date and a steps text.
 */
using Nevron.Nov.Graphics;
using System;

namespace Renvenor.Entrapass.Web.UI.VideoApi
{
    public class FrameInfo
    {
        public NRaster ImageRaster { get; set; }
        public double? Time { get; set; }
        public double? Position { get; set; }
        public int PaneIndex { get; set; }
        public DateTime Date { get; set; }
        public string Steps { get; set; }
    }
}
