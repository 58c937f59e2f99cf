namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    /// <summary>
    /// One image of a camera, as the recorder sent it.
    /// </summary>
    public class CameraImageModel : ModelBase
    {
        public int CameraId { get => GetProperty<int>(); set => SetProperty(value); }

        public byte[] Image { get => GetProperty<byte[]>(); set => SetProperty(value); }
    }
}
