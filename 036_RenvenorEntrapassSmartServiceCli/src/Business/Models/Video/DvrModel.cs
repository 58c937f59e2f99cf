/*
 * Describes one DVR: its primary and alternate connection values, login, time offset, status, web
 * service location, connected session and cameras, each read and written through the base
 * GetProperty and SetProperty calls. Several members mirror DvrDetailsModel but differ in type or
 * casing. Code that moves data between the two therefore cannot copy them by name and type alone.
 */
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

        public string DomainAddress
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

        /// <summary>
        /// The name uses Utc where DvrDetailsModel uses UTC; the value is a nullable float and no
        /// unit or range is checked here.
        /// </summary>
        public float? DvrLocalTimeToUtcDelta
        {
            get => GetProperty<float?>();
            set => SetProperty(value);
        }

        public int? IpPort
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? CommPort
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// CameraCount is a plain int set on its own; nothing here keeps it equal to the length of
        /// Cameras.
        /// </summary>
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

        /// <summary>
        /// This is a bool here, where DvrDetailsModel holds Online as a string.
        /// </summary>
        public bool Online
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public string WebServicePort
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// This is a string here, where DvrDetailsModel uses the WebProtocols enum.
        /// </summary>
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

        /// <summary>
        /// The Alternate* members hold a second domain, IP address, ports and secure-connection
        /// value beside the primary ones; this class never switches between the two sets.
        /// </summary>
        public string AlternateDomainAddress
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string AlternateIpAddress
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int? AlternateWebServicePort
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string AlternateSecureConnection
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int? AlternateCommPort
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The recorder's session once logged in (for an Exacq recorder its DvrDto); null before.
        /// </summary>
        public object ConnectedObject
        {
            // The property is typed object, so readers must cast it to the session type they
            // expect; a wrong cast fails at run time, not at compile time.
            get => GetProperty<object>();
            set => SetProperty(value);
        }

        public DvrCameraModel[] Cameras
        {
            get => GetProperty<DvrCameraModel[]>();
            set => SetProperty(value);
        }
    }
}
