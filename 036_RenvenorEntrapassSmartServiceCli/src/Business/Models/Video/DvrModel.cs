namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    public class DvrModel : ModelBase
    {
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string Description
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string IpAddress
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string DvrVendor
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string DomainName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string LoginName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Password
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string DvrLocalTimeToUtcDelta
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string IpPort
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CommPort
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int CameraCount
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string WanMode
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string SecureConnection
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Online
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string WebServicePort
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string WebServiceProtocol
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string WebServiceAddress
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ServerSerialNumber
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public DvrCameraModel[] Cameras
        {
            get => GetProperty<DvrCameraModel[]>();
            set => SetProperty(value);
        }
    }
}
