/*
 * Wraps its single view model in a one-item list for the base layout. The constructor sets the
 * layout kind and then creates the one camera control. The widget and PopulateLayout both delegate
 * to that control.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Video.VideoLayout
{
    using System.Collections.Generic;
    using Nevron.Nov.UI;
    using Renvenor.Entrapass.Web.UI.Operation.Video.VideoContent;

    /// <summary>
    /// One camera filling the layout; the other layouts are built from these.
    /// </summary>
    public class Camera1Layout : AbstractCameraLayout
    {
        private VideoCameraControl cameraControl;

        public Camera1Layout(VideoCameraViewModel viewModel) : base(new List<VideoCameraViewModel> { viewModel })
        {
            this.CameraLayout = CameraLayoutEnum.Camera1;
            // Runs after the base constructor has stored the list, because the control reads
            // ViewModelList[0].
            this.InitializeControls();
        }

        public override NWidget GetWidget() => this.cameraControl.GetWidget();

        protected override void InitializeControls()
        {
            this.cameraControl = this.CreateControl(() => new VideoCameraControl(this.ViewModelList[0]));
        }

        public override void PopulateLayout()
        {
            this.cameraControl.UpdateContent();
        }
    }
}
