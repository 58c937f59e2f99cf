/*
 * Builds one SmartService and hangs every area service off it, so they all share its options,
 * login options and current operator. The authentication manager is made from the authentication
 * service and stored in the shared options before the other services are created. LoginAsync goes
 * through that manager and, only on success, records the options and the operator on the
 * SmartService. LogoutAsync also goes through the manager, while SwitchAccountAsync calls the
 * authentication service directly. Current gives one lazily created context for the whole program.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Managers;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Authentication;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// The services of one SmartService session. Its authentication manager is the session's, so a
    /// command whose session timed out logs in again with the kept options and is sent once more.
    /// </summary>
    public class SmartServiceContext : ISmartServiceContext
    {
        /// <summary>
        /// Lazy&lt;T&gt; built from a factory with no mode argument is thread-safe, so concurrent
        /// first reads of Current still create only one context, which gets its own fresh
        /// SmartService.
        /// </summary>
        private static readonly Lazy<SmartServiceContext> Instance = new Lazy<SmartServiceContext>(() => new SmartServiceContext());

        private readonly SmartService smartService;
        private readonly IAuthenticationManager authenticationManager;

        /// <summary>
        /// Every context made with this constructor gets its own SmartService, separate from the
        /// one behind Current.
        /// </summary>
        public SmartServiceContext() : this(new SmartService())
        {
        }

        public SmartServiceContext(SmartService smartService)
        {
            this.smartService = smartService;
            // Authentication is created first because the manager on the next line is built from
            // it.
            Authentication = new AuthenticationService(smartService);
            authenticationManager = new AuthenticationManager(Authentication);
            // Stored on the shared options where the session-timeout re-login finds it; a second
            // context built on the same SmartService replaces it with its own manager.
            smartService.Options.AuthenticationManager = authenticationManager;
            AccessLevel = new AccessLevelService(smartService);
            ActionScheduler = new ActionSchedulerService(smartService);
            Card = new CardService(smartService);
            Component = new ComponentService(smartService);
            ComponentState = new ComponentStateService(smartService);
            Connection = new ConnectionService(smartService);
            Controller = new ControllerService(smartService);
            Door = new DoorService(smartService);
            Elevator = new ElevatorService(smartService);
            EmailNotification = new EmailNotificationService(smartService);
            Enrollment = new EnrollmentService(smartService);
            Event = new EventService(smartService);
            Gateway = new GatewayService(smartService);
            Generic = new GenericService(smartService);
            Group = new GroupService(smartService);
            Hid = new HidService(smartService);
            Holiday = new HolidayService(smartService);
            Input = new InputService(smartService);
            Ldap = new LdapService(smartService);
            Map = new MapService(smartService);
            Operator = new OperatorService(smartService);
            Panel = new PanelService(smartService);
            Relay = new RelayService(smartService);
            Report = new ReportService(smartService);
            Schedule = new ScheduleService(smartService);
            Site = new SiteService(smartService);
            System = new SystemService(smartService);
            Task = new TaskService(smartService);
            Tenant = new TenantService(smartService);
            Video = new VideoService(smartService);
            WebPopUpAlarmService = new WebPopUpAlarmService(smartService);
        }

        /// <summary>
        /// The context the program uses; created on first use.
        /// </summary>
        public static SmartServiceContext Current => Instance.Value;

        /// <summary>
        /// Exposes the concrete SmartService through its interface; it is the same instance every
        /// service here was given.
        /// </summary>
        public ISmartService SmartService => smartService;

        public IAuthenticationService Authentication { get; }

        public IAccessLevelService AccessLevel { get; }

        public IActionSchedulerService ActionScheduler { get; }

        public ICardService Card { get; }

        public IComponentService Component { get; }

        public IComponentStateService ComponentState { get; }

        public IConnectionService Connection { get; }

        public IControllerService Controller { get; }

        public IDoorService Door { get; }

        public IElevatorService Elevator { get; }

        public IEmailNotificationService EmailNotification { get; }

        public IEnrollmentService Enrollment { get; }

        public IEventService Event { get; }

        public IGatewayService Gateway { get; }

        public IGenericService Generic { get; }

        public IGroupService Group { get; }

        public IHidService Hid { get; }

        public IHolidayService Holiday { get; }

        public IInputService Input { get; }

        public ILdapService Ldap { get; }

        public IMapService Map { get; }

        public IOperatorService Operator { get; }

        public IPanelService Panel { get; }

        public IRelayService Relay { get; }

        public IReportService Report { get; }

        public IScheduleService Schedule { get; }

        public ISiteService Site { get; }

        public ISystemService System { get; }

        public ITaskService Task { get; }

        public ITenantService Tenant { get; }

        public IVideoService Video { get; }

        public IWebPopUpAlarmService WebPopUpAlarmService { get; }

        public async Task<OperatorModel> LoginAsync(LoginOptions options, CancellationToken cancellationToken)
        {
            // If the login throws, the lines below never run, so the previously kept options and
            // operator stay as they were.
            var model = await authenticationManager.LoginAsync(options, cancellationToken).ConfigureAwait(false);
            // The options are kept only after a successful login, and these are the ones a
            // timed-out session logs in with again.
            smartService.LoginOptions = options;
            smartService.Operator = model;
            return model;
        }

        /// <summary>
        /// This method does not clear the stored login options or the operator on the SmartService.
        /// </summary>
        public Task<bool> LogoutAsync(CancellationToken cancellationToken)
            => authenticationManager.LogoutAsync(smartService, cancellationToken);

        /// <summary>
        /// Goes straight to the authentication service without the manager, and leaves the stored
        /// Operator unchanged.
        /// </summary>
        public Task<bool> SwitchAccountAsync(int accountId, CancellationToken cancellationToken)
            => Authentication.SwitchAccountAsync(accountId, cancellationToken);
    }
}
