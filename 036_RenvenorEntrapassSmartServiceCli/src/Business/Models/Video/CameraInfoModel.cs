/*
 * Describes one camera: a nullable id, primary and secondary names, a comment and a nullable
 * component state, all read and written through the base GetProperty and SetProperty calls.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    public class CameraInfoModel : DataComponentModel
    {
        public int? CameraId { get => GetProperty<int?>(); set => SetProperty(value); }

        public string PrimaryName { get => GetProperty<string>(); set => SetProperty(value); }

        public string SecondaryName { get => GetProperty<string>(); set => SetProperty(value); }

        public string Comment { get => GetProperty<string>(); set => SetProperty(value); }

        public ComponentStateInfos? ComponentStateInfo { get => GetProperty<ComponentStateInfos?>(); set => SetProperty(value); }
    }
}
