/*
 * Pairs a native library handle with camera details.
 */
namespace Renvenor.Entrapass.Web.UI.VideoApi
{
    public class PtzSessionInfo
    {
        public nint LibraryHandle { get; set; }
        public CameraStructure CameraInfo { get; set; }
    }
}
