/*
 * Gives an external window for one camera its data. The camera's data is stored at construction,
 * and the bound CameraStructure is built from it only when the window loads. Context identifies
 * the window by a fixed prefix plus the camera ID.
 */
using System.Linq.Expressions;
using Renvenor.Entrapass.Business.Video;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework;

namespace Renvenor.Entrapass.ViewModels.Operation.Video {
    public class ExternalCameraViewModel : ChildWindowViewModelBase, Renvenor.Entrapass.Framework.Services.IExternalWindowDataContext {
        DisplayCameraDTO cameraDTO;

        const string KEY = "ExternalCamera";
        public object Context {
            // Camera ID 7 gives "ExternalCamera7". Reading this before a non-null DTO is stored
            // would throw.
            get { return KEY + cameraDTO.ID; }
        }

        public CameraStructure CameraStructure {
            get { return GetValue<CameraStructure>(() => CameraStructure); }
            set { SetValue(() => CameraStructure, value); }
        }

		public ExternalCameraViewModel(DisplayCameraDTO cameraDTO)
        {
            this.cameraDTO = cameraDTO;
        }

        protected override void OnLoaded(bool firstLoad) {
            base.OnLoaded (firstLoad);
            CameraStructure = new CameraStructure(cameraDTO);
        }
	}
}
