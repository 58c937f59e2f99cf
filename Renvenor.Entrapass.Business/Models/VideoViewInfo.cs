using System.Collections.Generic;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A video view: its layout of panes (ViewArray, a VideoViewPanelMode) and the camera shown in each
    /// pane (Views, by position); ids of 0 make a new view.
    /// </summary>
    public class VideoViewInfo
    {
        public VideoViewInfo()
        {
            Views = new List<ViewDTO>();
        }

        public int Id { get; set; }

        public int VideoViewID { get; set; }

        public string Vendor { get; set; }

        public int ViewArray { get; set; }

        public List<ViewDTO> Views { get; private set; }
    }
}
