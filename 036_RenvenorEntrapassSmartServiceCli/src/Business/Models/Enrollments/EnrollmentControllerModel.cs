using System.Linq;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments
{
    public class EnrollmentControllerModel : DataComponentModel
    {
        /// <summary>
        /// Needed for creating the model without a source, such as by a mapper or serializer.
        /// </summary>
        public EnrollmentControllerModel() { }

        /// <summary>
        /// Copies only the MAC address; every other field keeps its default. A null model throws
        /// NullReferenceException.
        /// </summary>
        public EnrollmentControllerModel(EnrollmentModel model)
        {
            MACAddress = model.MacAddress;
        }

        /// <summary>
        /// Gets or sets the MAC address of the Enrollment Gateway.
        /// </summary>
        public string MACAddress
        {
            get => GetProperty<string>(nameof(MACAddress));
            set => SetProperty(value, nameof(MACAddress));
        }

        /// <summary>
        /// Gets or sets the Id of the Gateway from which the Enrollment Gateway is accessed.
        /// </summary>
        public int GatewayId
        {
            get => GetProperty<int>(nameof(GatewayId));
            set => SetProperty(value, nameof(GatewayId));
        }

        /// <summary>
        /// Gets or sets the Id of the Site to which the Enrollment Gateway belongs.
        /// </summary>
        public int SiteId
        {
            get => GetProperty<int>(nameof(SiteId));
            set => SetProperty(value, nameof(SiteId));
        }

        /// <summary>
        /// Gets or sets the Id of the connection to which the Enrollment Gateway is assigned.
        /// </summary>
        public int ConnectionId
        {
            get => GetProperty<int>(nameof(ConnectionId));
            set => SetProperty(value, nameof(ConnectionId));
        }

        /// <summary>
        /// Gets or sets the type of the site (according to mVE architecture) to which the Enrollment Gateway is connected.
        /// </summary>
        public NewSiteConnectionTypes NewSiteConnectionType
        {
            get => GetProperty<NewSiteConnectionTypes>(nameof(NewSiteConnectionType));
            set => SetProperty(value, nameof(NewSiteConnectionType));
        }

        /// <summary>
        /// Gets or sets the first description of the site connection.
        /// </summary>
        public string SiteConnectionDescription1
        {
            get => GetProperty<string>(nameof(SiteConnectionDescription1));
            set => SetProperty(value, nameof(SiteConnectionDescription1));
        }

        /// <summary>
        /// Gets or sets the second description of the site connection.
        /// </summary>
        public string SiteConnectionDescription2
        {
            get => GetProperty<string>(nameof(SiteConnectionDescription2));
            set => SetProperty(value, nameof(SiteConnectionDescription2));
        }

        /// <summary>
        /// Gets or sets the name of the driver of the enrollment reader.
        /// </summary>
        public string ReaderDriverName
        {
            get => GetProperty<string>(nameof(ReaderDriverName));
            set => SetProperty(value, nameof(ReaderDriverName));
        }

        /// <summary>
        /// Gets or sets the first description of the enrollment reader.
        /// </summary>
        public string Description1
        {
            get => GetProperty<string>(nameof(Description1));
            set => SetProperty(value, nameof(Description1));
        }

        /// <summary>
        /// Gets or sets the second description of the enrollment reader.
        /// </summary>
        public string Description2
        {
            get => GetProperty<string>(nameof(Description2));
            set => SetProperty(value, nameof(Description2));
        }

        /// <summary>
        /// Gets or sets whether the enrollment reader is able to detect the opening/closing of its gateway door through a magnetic contact.
        /// </summary>
        public bool DoorContact
        {
            get => GetProperty<bool>(nameof(DoorContact));
            set => SetProperty(value, nameof(DoorContact));
        }

        /// <summary>
        /// Gets or sets whether the enrollment reader is able to perform REX requests.
        /// </summary>
        public bool RexContact
        {
            get => GetProperty<bool>(nameof(RexContact));
            set => SetProperty(value, nameof(RexContact));
        }

        /// <summary>
        /// Gets or sets whether the exit reader of enrollment reader is enabled.
        /// </summary>
        public bool EnableExitReader
        {
            get => GetProperty<bool>(nameof(EnableExitReader));
            set => SetProperty(value, nameof(EnableExitReader));
        }

        /// <summary>
        /// Gets or sets the Id of the billing ZIP code that the enrollment reader belongs to.
        /// </summary>
        public string BillingZipId
        {
            get => GetProperty<string>(nameof(BillingZipId));
            set => SetProperty(value, nameof(BillingZipId));
        }
    

        public string SecondDescription1
        {
            get => GetProperty<string>(nameof(SecondDescription1));
            set => SetProperty(value, nameof(SecondDescription1));
        }

        public string SecondDescription2
        {
            get => GetProperty<string>(nameof(SecondDescription2));
            set => SetProperty(value, nameof(SecondDescription2));
        }

        public bool SecondDoorContact
        {
            get => GetProperty<bool>(nameof(SecondDoorContact));
            set => SetProperty(value, nameof(SecondDoorContact));
        }

        public bool SecondRexContact
        {
            get => GetProperty<bool>(nameof(SecondRexContact));
            set => SetProperty(value, nameof(SecondRexContact));
        }

        public bool SecondEnableExitReader
        {
            get => GetProperty<bool>(nameof(SecondEnableExitReader));
            set => SetProperty(value, nameof(SecondEnableExitReader));
        }
    }
}
