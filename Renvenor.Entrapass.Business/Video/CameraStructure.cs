using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Video
{
    /// <summary>
    /// A camera shown in a pane of the video screen: its name and its recorder's vendor; it becomes the
    /// pane's camera of a saved video view.
    /// </summary>
    public class CameraStructure
    {
        private readonly DisplayCameraDTO camera;

        public CameraStructure(DisplayCameraDTO camera)
        {
            this.camera = camera;
        }

        public string DescriptionCamera
        {
            get { return camera.Description; }
        }

        public string Vendor
        {
            get { return camera.DvrVendor; }
        }

        /// <summary>
        /// The camera as a pane of a video view; the caller sets the pane's position.
        /// </summary>
        public ViewDTO ToViewDto()
        {
            return new ViewDTO { PkCamera = camera.ID, IPAddress = camera.IPAddress, DvrVendor = camera.DvrVendor, ExtraInfo = camera.ExtraInfo };
        }
    }
}
