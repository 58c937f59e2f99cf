/*
 * Pairs a DVR camera record with its commissioning state; DvrExtraFieldModel keeps an array of
 * these, one per camera.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    public class DvrCameraExtraFieldModel : ModelBase
    {
        public DvrCameraModel DvrCamera
        {
            get => GetProperty<DvrCameraModel>();
            set => SetProperty(value);
        }

        public CommissioningStates CommissioningState
        {
            get => GetProperty<CommissioningStates>();
            set => SetProperty(value);
        }
    }
}
