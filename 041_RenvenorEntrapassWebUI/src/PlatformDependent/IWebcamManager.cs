/*
 * Platform hook that lists webcams, launches one into a CameraView by name, and closes it.
 */
namespace Renvenor.Entrapass.Web.UI.PlatformDependent
{
    using System.Collections.Generic;
    using Controls.Camera;

    public interface IWebcamManager
    {
        void Close();
        void Launch(CameraView objCameraView, string cameraName);
        List<string> GetCameraList();
    }
}
