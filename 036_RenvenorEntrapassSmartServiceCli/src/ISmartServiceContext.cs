using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Authentication;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// One session with a SmartService and a service for each part of the system, all on that
    /// session.
    /// </summary>
    public interface ISmartServiceContext
    {
        ISmartService SmartService { get; }

        IAccessLevelService AccessLevel { get; }

        IActionSchedulerService ActionScheduler { get; }

        ICardService Card { get; }

        IComponentService Component { get; }

        IComponentStateService ComponentState { get; }

        IConnectionService Connection { get; }

        IControllerService Controller { get; }

        IDoorService Door { get; }

        IElevatorService Elevator { get; }

        IEmailNotificationService EmailNotification { get; }

        IEnrollmentService Enrollment { get; }

        IEventService Event { get; }

        IGatewayService Gateway { get; }

        IGenericService Generic { get; }

        IGroupService Group { get; }

        IHidService Hid { get; }

        IHolidayService Holiday { get; }

        IInputService Input { get; }

        ILdapService Ldap { get; }

        IMapService Map { get; }

        IOperatorService Operator { get; }

        IPanelService Panel { get; }

        IRelayService Relay { get; }

        IReportService Report { get; }

        IScheduleService Schedule { get; }

        ISiteService Site { get; }

        ISystemService System { get; }

        ITaskService Task { get; }

        ITenantService Tenant { get; }

        IVideoService Video { get; }

        IWebPopUpAlarmService WebPopUpAlarmService { get; }

        /// <summary>
        /// Logs in; the options and the operator (with its session key) are kept on SmartService.
        /// </summary>
        Task<OperatorModel> LoginAsync(LoginOptions options, CancellationToken cancellationToken);

        /// <summary>
        /// Ends the session; once the server confirms it, SmartService holds no operator.
        /// </summary>
        Task<bool> LogoutAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Makes another account the current one; the operator takes its settings there.
        /// </summary>
        Task<bool> SwitchAccountAsync(int accountId, CancellationToken cancellationToken);
    }
}
