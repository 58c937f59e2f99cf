/*
 * Declares the image names and image states used by image buttons, plus the IImageButton contract.
 * In ImageType, names that differ only in letter case, such as edit and Edit, are separate values,
 * while DeleteOperator shares Delete's value. Implementers expose four image variants, a text, an
 * image box and SetContent.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Nevron.Nov.Presentation;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    public enum ImageType {Supervise, Hourglass, edit, fullstatus, byScheduleCalendar, reset, bin, activate, deactivate, bySchedule, none, video, map, view,
        FullStatus, RadioButton, Edit, Confirmation, PlayVideo, Hide, Play, Pause, AccessRights, Refresh, IPv6, First, Map, Temporarily, Warning, Video, StatusFullscreen, Delete, Cardholder, PencilImage, DeleteOperator = Delete};
    public enum ImageState { Normal, NormalAlpha30, Inverse, InverseAlpha30, Click, Clicked, Enabled, Hide, Hover, HoverMouseOver, Hovered, MouseOver, NormalHover, Show, State3 }
    public interface IImageButton
    {
        NImage NormalImage { get; set; }
        NImage NormalImageAlpha30 { get; set; }
        NImage InverseImage { get; set; }
        NImage InverseImageAlpha30 { get; set; }
        string Text { get; set; }
        NImageBox ImageBox { get; set; }
        void SetContent();
    }
}
