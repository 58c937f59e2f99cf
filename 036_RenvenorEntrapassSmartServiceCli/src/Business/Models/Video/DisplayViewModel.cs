namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    /// <summary>
    /// One camera pane of a displayed video view: its pane position, the camera and its recorder.
    /// </summary>
    public class DisplayViewModel : ModelBase
    {
        public int Position { get => GetProperty<int>(); set => SetProperty(value); }

        public int? PkCamera { get => GetProperty<int?>(); set => SetProperty(value); }

        public string IpAddress { get => GetProperty<string>(); set => SetProperty(value); }

        public string IPPort { get => GetProperty<string>(); set => SetProperty(value); }

        public string DvrVendor { get => GetProperty<string>(); set => SetProperty(value); }

        public string DescriptionMatrixGraphic { get => GetProperty<string>(); set => SetProperty(value); }

        public string ExtraInfo { get => GetProperty<string>(); set => SetProperty(value); }
    }
}
