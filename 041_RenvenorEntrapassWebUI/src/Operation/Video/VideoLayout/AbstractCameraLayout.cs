/*
 * Abstract base for camera grid layouts: it holds the camera view models, and each subclass builds
 * its child controls from ViewModelList and fills them through PopulateLayout.
 */
using System.Collections.Generic;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Operation.Video.VideoLayout
{
    public abstract class AbstractCameraLayout : ControlBase
    {
        public CameraLayoutEnum CameraLayout { get; set; }
        public IList<VideoCameraViewModel> ViewModelList { get; set; }

        public abstract void PopulateLayout();

        protected abstract void InitializeControls();

        public AbstractCameraLayout(IList<VideoCameraViewModel> viewModelList)
        {
            this.ViewModelList = viewModelList;
        }
    }
}
