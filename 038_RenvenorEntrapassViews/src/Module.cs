using Indeed.Services;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.Views.Configuration.AccessLevel;
using Renvenor.Entrapass.Views.Configuration.Holidays;
using Renvenor.Entrapass.Views.Configuration.Operators;
using Renvenor.Entrapass.Views.Configuration.Schedule;
using Renvenor.Entrapass.Views.Configuration.Tenants;
using Renvenor.Entrapass.Views.Dialog;
using Renvenor.Entrapass.Views.Enrollment;
using Renvenor.Entrapass.Views.HardwareSetup.Connection;
using Renvenor.Entrapass.Views.HardwareSetup.Site;
using Renvenor.Entrapass.Views.Operation.Cards;
using Renvenor.Entrapass.Views.Operation.Doors;
using Renvenor.Entrapass.Views.Operation.Maps;
using Renvenor.Entrapass.Views.Operation.FloorGroup;
using Renvenor.Entrapass.ViewModels.Operation.Reports;
using Renvenor.Entrapass.Views.Operation.Reports;

namespace Renvenor.Entrapass.Views
{
    /// <summary>
    /// Registers the windows the view models open by WindowType; the window service must be
    /// registered first (the app's Module does it).
    /// </summary>
    public class Module
    {
        public static void Initialize()
        {
            var windowService = ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>();
            windowService.Register(WindowType.DialogWindow, () => new DialogWindow());
            windowService.Register(WindowType.HolidayActions, () => new HolidayActionsWindow());
            windowService.Register(WindowType.ScheduleDetails, () => new ScheduleWindow());
            windowService.Register(WindowType.Tenant, () => new TenantWindow());
            windowService.Register(WindowType.TenantGroup, () => new TenantGroupWindow());
            windowService.Register(WindowType.CardActions, () => new CardWindow());
            windowService.Register(WindowType.ImportCards, () => new ImportCardsWindow());
            windowService.Register(WindowType.PreviewBadgePrinting, () => new PreviewBadgePrintingWindow());
            windowService.Register(WindowType.AccessLevelDetails, () => new AccessLevelDetailsWindow());
            windowService.Register(WindowType.FloorGroupSelector, () => new FloorGroupSelectorWindow());
            windowService.Register(WindowType.ScheduleSelector, () => new ScheduleSelectorWindow());
            windowService.Register(WindowType.ScheduleSystemSelector, () => new ScheduleSystemSelectorWindow());
            windowService.Register(WindowType.MapDetails, () => new MapWindow());
            windowService.Register(WindowType.OperatorActions, () => new OperatorWindow());
            windowService.Register(WindowType.HardwareSetupSiteDetailWindow, () => new HardwareSetupSiteDetailWindow());
            windowService.Register(WindowType.ConnectionDetails, () => new ConnectionWindow());
            windowService.Register(WindowType.EnrollmentWizard, () => new EnrollmentWizardWindow());
            windowService.Register(WindowType.TenantSelector, () => new TenantSelectorWindow());
            windowService.Register(WindowType.CardTenantLinkWindow, () => new CardTenantLinkWindow());
            ServiceProvider.Instance.Register<IExportManager>(c => new ExportManager());
        }
    }
}
