/*
 * Wires every client service into the shared ServiceProvider. Initialize has to run before any of
 * these contracts is resolved, and after it each interface maps to a factory. The factories ignore
 * their parameter and build a new object each time the provider invokes them. The services shown
 * read their endpoint from configuration on every call, so separate instances share nothing.
 */
using Indeed.Services;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Client.Services;

namespace Renvenor.Entrapass.Client
{
    /// <summary>
    /// Registers the REST client services under their service contracts.
    /// </summary>
    public class Module
    {
        /// <summary>
        /// The order of these calls has no effect: each registers a different contract, and none
        /// resolves another.
        /// </summary>
        public static void Initialize()
        {
            // The c argument is unused. Each service is built with no constructor arguments, so
            // none depends on another at creation.
            ServiceProvider.Instance.Register<IAccessLevelService>(c => new AccessLevelService());
            ServiceProvider.Instance.Register<IBarcodeService>(c => new BarcodeService());
            ServiceProvider.Instance.Register<ICardService>(c => new CardService());
            ServiceProvider.Instance.Register<IChangePasswordService>(c => new ChangePasswordService());
            ServiceProvider.Instance.Register<IClusterService>(c => new ClusterService());
            ServiceProvider.Instance.Register<IComponentsStatesService>(c => new ComponentsStatesService());
            ServiceProvider.Instance.Register<IConfigurationService>(c => new ConfigurationService());
            ServiceProvider.Instance.Register<IConnectionService>(c => new ConnectionService());
            ServiceProvider.Instance.Register<IControllerService>(c => new ControllerService());
            ServiceProvider.Instance.Register<IDockViewService>(c => new DockViewService());
            ServiceProvider.Instance.Register<IDoorService>(c => new DoorService());
            ServiceProvider.Instance.Register<IElevatorService>(c => new ElevatorService());
            ServiceProvider.Instance.Register<IEmailNotificationService>(c => new EmailNotificationService());
            ServiceProvider.Instance.Register<IEmailTriggerService>(c => new EmailTriggerService());
            ServiceProvider.Instance.Register<IEnrollmentService>(c => new EnrollmentService());
            ServiceProvider.Instance.Register<IEventsService>(c => new EventsService());
            ServiceProvider.Instance.Register<IFloorGroupService>(c => new FloorGroupService());
            ServiceProvider.Instance.Register<IGenericService>(c => new GenericService());
            ServiceProvider.Instance.Register<IHolidayService>(c => new HolidayService());
            ServiceProvider.Instance.Register<IInputService>(c => new InputService());
            ServiceProvider.Instance.Register<IIntrusionService>(c => new IntrusionService());
            ServiceProvider.Instance.Register<IKeyPadService>(c => new KeyPadService());
            // LoginService holds no fields apart from its configured endpoint property, so
            // creating a fresh one on each resolve loses nothing.
            ServiceProvider.Instance.Register<ILoginService>(c => new LoginService());
            ServiceProvider.Instance.Register<ILogoutService>(c => new LogoutService());
            ServiceProvider.Instance.Register<IMapService>(c => new MapService());
            ServiceProvider.Instance.Register<IObjectDescriptionsService>(c => new ObjectDescriptionsService());
            // OperatorService likewise holds no fields, only the endpoint property.
            ServiceProvider.Instance.Register<IOperatorService>(c => new OperatorService());
            ServiceProvider.Instance.Register<IOperatorSpacesService>(c => new OperatorSpacesService());
            ServiceProvider.Instance.Register<IPictureService>(c => new PictureService());
            ServiceProvider.Instance.Register<IReaderDriverService>(c => new ReaderDriverService());
            ServiceProvider.Instance.Register<IRelayService>(c => new RelayService());
            ServiceProvider.Instance.Register<IReportService>(c => new ReportService());
            ServiceProvider.Instance.Register<IScheduleService>(c => new ScheduleService());
            ServiceProvider.Instance.Register<IServerService>(c => new ServerService());
            ServiceProvider.Instance.Register<ISiteService>(c => new SiteService());
            ServiceProvider.Instance.Register<ISystemService>(c => new SystemService());
            ServiceProvider.Instance.Register<ITenantService>(c => new TenantService());
            // This method registers no fallback, so resolving a contract not listed here is left
            // to the provider.
            ServiceProvider.Instance.Register<IVideoService>(c => new VideoService());
        }
    }
}
