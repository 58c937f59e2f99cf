/*
 * Wraps each view's pack URI in a named extension method on INavigationService, so callers
 * navigate by intent instead of by path. Almost every helper first writes the matching
 * SelectedMenuEnum value into the shared RenvenorContext and then calls Navigate. The context is
 * therefore updated before navigation starts, and it holds the section of the most recent call.
 * NavigateToDockView is the one helper that leaves SelectedMenu untouched. Some helpers also pass
 * a parameter object or Param values with the URI, for the target view to read.
 */
using System;
using Indeed.Navigation;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Interfaces;
using Renvenor.Entrapass.ViewModels.Navigation;

namespace Renvenor.Entrapass.ViewModels
{
    /// <summary>
    /// The context is a static readonly field. If resolving it throws, the first call fails with a
    /// TypeInitializationException, and every later call to any helper in this class fails the same
    /// way.
    /// </summary>
    public static class NavigationExtensions
    {
        /// <summary>
        /// Resolved once when the class is first used; if the registered "RenvenorContext" is not a
        /// RenvenorContext the cast yields null and every helper that sets SelectedMenu throws.
        /// </summary>
        private static readonly RenvenorContext RenvenorContext = ServiceProvider.Instance.ResolveNamed<IContext>("RenvenorContext") as RenvenorContext;

        /// <summary>
        /// Resets SelectedMenu to None, as NavigateToMain does, so no section stays selected in the
        /// context when navigating to the bootstrapper page.
        /// </summary>
        public static void NavigateToBootStrapper(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.None;
            service.Navigate("/Renvenor.Entrapass.Views;component/BootStrapper.xaml");
        }

        public static void NavigateToMain(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.None;
            service.Navigate("/Renvenor.Entrapass.Views;component/Main/MainPage.xaml");
        }

        /// <summary>
        /// This is the only helper that uses Minimized, so code reading the context can tell the
        /// mini dock view apart from the full sections.
        /// </summary>
        public static void NavigateToMiniDockViewsView(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Minimized;
            service.Navigate("/Renvenor.Entrapass.Views;component/DockViews/MiniDockViewsView.xaml");
        }

        /// <summary>
        /// The four Info helpers map one-to-one onto Configuration, Operation, HardwareSetup and
        /// Tool. The sub-page helpers below reuse the same value as their section's Info page.
        /// </summary>
        public static void NavigateToConfigurationInfo(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Configuration;
            service.Navigate("/Renvenor.Entrapass.Views;component/Configuration/ConfigurationInfoView.xaml");
        }
        public static void NavigateToOperationInfo(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Operation;
            service.Navigate("/Renvenor.Entrapass.Views;component/Operation/OperationInfoView.xaml");
        }
        public static void NavigateToHardwareSetupInfo(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.HardwareSetup;
            service.Navigate("/Renvenor.Entrapass.Views;component/HardwareSetup/HardwareSetupInfoView.xaml");
        }
        public static void NavigateToToolInfo(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Tool;
            service.Navigate("/Renvenor.Entrapass.Views;component/Tool/ToolInfoView.xaml");
        }


        /// <summary>
        /// Opens the same CardsView as NavigateToOperationCard. The only difference is that
        /// SelectedMenu becomes Configuration rather than Operation, so the context records which
        /// section the cards page was reached from.
        /// </summary>
        public static void NavigateToConfigurationCard(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Configuration;
            service.Navigate("/Renvenor.Entrapass.Views;component/Operation/Cards/CardsView.xaml");
        }

        public static void NavigateToConfigurationAccessLevel(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Configuration;
            service.Navigate("/Renvenor.Entrapass.Views;component/Configuration/AccessLevel/AccessLevelView.xaml");
        }

        public static void NavigateToConfigurationHoliday(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Configuration;
            service.Navigate("/Renvenor.Entrapass.Views;component/Configuration/Holidays/HolidaysView.xaml");
        }

        public static void NavigateToConfigurationSchedules(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Configuration;
            service.Navigate("/Renvenor.Entrapass.Views;component/Configuration/Schedule/SchedulesView.xaml");
        }

        public static void NavigateToConfigurationTenants(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Configuration;
            service.Navigate("/Renvenor.Entrapass.Views;component/Configuration/Tenants/TenantsView.xaml");
        }

        public static void NavigateToConfigurationMaps(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Configuration;
            service.Navigate("/Renvenor.Entrapass.Views;component/Configuration/Maps/ConfigurationMapsView.xaml");
        }

        public static void NavigateToConfigurationSite(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Configuration;
            service.Navigate("/Renvenor.Entrapass.Views;component/Configuration/Site/ConfigurationSiteView.xaml");
        }


        /// <summary>
        /// Sends the DockViewInfo itself as the navigation parameter, plus two string Params:
        /// dockviewId holds DockViewId.ToString() and isNew holds "True" or "False" (the default
        /// gives "False"). A null dockview throws NullReferenceException before Navigate runs.
        /// SelectedMenu is not changed, so it keeps whatever value the previous helper set.
        /// </summary>
        public static void NavigateToDockView(this INavigationService service, DockViewInfo dockview, bool isNew = false)
        {
            service.Navigate("/Renvenor.Entrapass.Views;component/DockViews/DockViewView.xaml", dockview,
                Param.Create("dockviewId", dockview.DockViewId.ToString()), Param.Create("isNew", isNew.ToString()));
        }

        public static void NavigateToOperationCard(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Operation;
            service.Navigate("/Renvenor.Entrapass.Views;component/Operation/Cards/CardsView.xaml");
        }

        public static void NavigateToOperationEvents(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Operation;
            service.Navigate("/Renvenor.Entrapass.Views;component/Operation/Events/EventsView.xaml");
        }

        /// <summary>
        /// Identical to NavigateToVideos further down: both set Operation and open VideosView.
        /// </summary>
        public static void NavigateToOperationVideo(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Operation;
            service.Navigate("/Renvenor.Entrapass.Views;component/Operation/Video/VideosView.xaml");
        }

        /// <summary>
        /// The id defaults to null and is cast to object, so the call binds to the Navigate
        /// overload that takes the navigation parameter as an object.
        /// </summary>
        public static void NavigateToOperationMaps(this INavigationService service, string id = null)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Operation;
            service.Navigate("/Renvenor.Entrapass.Views;component/Operation/Maps/MapsView.xaml", (object)id);
        }

        /// <summary>
        /// When a door is given, it is passed as the parameter along with a doorKey Param holding a
        /// new GUID string. Two navigations to the same door therefore still carry different keys.
        /// With no door, both the object and the Param are null. The relay and input helpers below
        /// follow the same pattern with relayKey and inputKey.
        /// </summary>
        public static void NavigateToOperationDoors(this INavigationService service, LightComponentOfDoorInfo door = null)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Operation;
            service.Navigate("/Renvenor.Entrapass.Views;component/Operation/Doors/DoorsView.xaml", door, door == null ? null : new Param("doorKey", Guid.NewGuid().ToString()));
        }

        public static void NavigateToOperationRelays(this INavigationService service, LightComponentOfRelayInfo relay = null)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Operation;
            service.Navigate("/Renvenor.Entrapass.Views;component/Operation/Relays/RelaysView.xaml", relay, relay == null ? null : new Param("relayKey", Guid.NewGuid().ToString()));
        }

        public static void NavigateToOperationInputs(this INavigationService service, LightComponentOfInputInfo input = null)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Operation;
            service.Navigate("/Renvenor.Entrapass.Views;component/Operation/Inputs/InputsView.xaml", input, input == null ? null : new Param("inputKey", Guid.NewGuid().ToString()));
        }

        /// <summary>
        /// All the report helpers stay in the Operation section. ReportsInfoView is the entry page,
        /// and the quick, custom and user-list helpers open their report views directly.
        /// </summary>
        public static void NavigateToOperationReport(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Operation;
            service.Navigate("/Renvenor.Entrapass.Views;component/Operation/Reports/ReportsInfoView.xaml");
        }

        public static void NavigateToQuickReport(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Operation;
            service.Navigate("/Renvenor.Entrapass.Views;component/Operation/Reports/QuickReportView.xaml");
        }

        public static void NavigateToCustomReport(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Operation;
            service.Navigate("/Renvenor.Entrapass.Views;component/Operation/Reports/CustomReportView.xaml");
        }

        public static void NavigateToUserList(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Operation;
            service.Navigate("/Renvenor.Entrapass.Views;component/Operation/Reports/UserListReportView.xaml");
        }

        public static void NavigateToVideos(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Operation;
            service.Navigate("/Renvenor.Entrapass.Views;component/Operation/Video/VideosView.xaml");
        }

        public static void NavigateToOperationIntrusion(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.Operation;
            service.Navigate("/Renvenor.Entrapass.Views;component/Operation/Intrusions/IntrusionsView.xaml");
        }
        
        /// <summary>
        /// Every hardware-setup sub-page sets HardwareSetup, matching NavigateToHardwareSetupInfo.
        /// </summary>
        public static void NavigateToHardwareSetupSite(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.HardwareSetup;
            service.Navigate("/Renvenor.Entrapass.Views;component/HardwareSetup/Site/HardwareSetupSitesView.xaml");
        }

        /// <summary>
        /// Passes a SelectedConnectionEntity with both ids null, so ConnectionsView receives no
        /// gateway or connection, unlike the overload below.
        /// </summary>
        public static void NavigateToHardwareSetupConnection(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.HardwareSetup;
            service.Navigate("/Renvenor.Entrapass.Views;component/HardwareSetup/Connection/ConnectionsView.xaml", new SelectedConnectionEntity { ConnectionId = null, GatewayId = null });
        }

        /// <summary>
        /// The argument order is gatewayId then connectionId, while the initializer lists
        /// ConnectionId first. A call with (3, 7) yields GatewayId 3 and ConnectionId 7. The ints
        /// convert implicitly into the entity's id properties, which also accept the nulls used by
        /// the overload above.
        /// </summary>
        public static void NavigateToHardwareSetupConnection(this INavigationService service, int gatewayId, int connectionId)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.HardwareSetup;
            service.Navigate("/Renvenor.Entrapass.Views;component/HardwareSetup/Connection/ConnectionsView.xaml", new SelectedConnectionEntity { ConnectionId = connectionId, GatewayId = gatewayId });
        }

        public static void NavigateToHardwareSetupDoor(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.HardwareSetup;
            service.Navigate("/Renvenor.Entrapass.Views;component/HardwareSetup/Door/HardwareSetupDoorsView.xaml");
           
        }

        public static void NavigateToHardwareSetupRelay(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.HardwareSetup;
            service.Navigate("/Renvenor.Entrapass.Views;component/HardwareSetup/Relay/HardwareSetupRelaysView.xaml");
        }

        public static void NavigateToHardwareSetupInput(this INavigationService service)
        {
            RenvenorContext.SelectedMenu = SelectedMenuEnum.HardwareSetup;
            service.Navigate("/Renvenor.Entrapass.Views;component/HardwareSetup/Input/HardwareSetupInputsView.xaml");
        }
    }
}
