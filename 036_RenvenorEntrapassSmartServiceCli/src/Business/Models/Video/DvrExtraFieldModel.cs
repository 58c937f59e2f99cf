/*
 * Bundles one DVR record with an array of its cameras, each camera carried with its commissioning
 * state.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    public class DvrExtraFieldModel : ModelBase
    {
        public DvrModel Dvr
        {
            get => GetProperty<DvrModel>();
            set => SetProperty(value);
        }

        public DvrCameraExtraFieldModel[] Cameras
        {
            get => GetProperty<DvrCameraExtraFieldModel[]>();
            set => SetProperty(value);
        }
    }
}
