/*
 * Builds and holds the navigation menu as a fixed set of menu items. Each item carries an id, two
 * images, an operator access right, a caption and a factory that creates its view through
 * ViewManager. The constructor registers every item in a private list through CreateMenuItem, and
 * lookups and state changes search that list by id. Access rights come from the current operator
 * in ApplicationContext when the menu is built, and ReapplyPermission recomputes them later.
 * SetActive, SetNormal, SelectHome and ClearMenuItemStates change item states; of these, only
 * SetActive can raise Click.
 */
namespace Renvenor.Entrapass.Web.UI
{
    using Nevron.Nov.Graphics;
    using Nevron.Nov.UI;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Renvenor.Entrapass.SmartService.Client.Business.Models;

    public class Menu : ViewModelBase
    {
        /// <summary>
        /// Raised by SetActive when triggerEvent is true, with the argument that was passed in.
        /// Because SetState returns early only for its own work, Click is raised even for a null
        /// item.
        /// </summary>
        public event EventHandler<MenuItem> Click;

        /// <summary>
        /// Holds every item made in InitMenuItems, in creation order. GetMenuItem and SetState
        /// search it by Id, so an item must be added here to be found or to change state.
        /// </summary>
        private readonly List<MenuItem> menuItems = new List<MenuItem>();

        /// <summary>
        /// Items are built at once, and their rights are read from Model.
        /// ApplicationContext.Current.SmartService.Operator must therefore be available whenever a
        /// Menu is constructed.
        /// </summary>
        public Menu()
        {
            this.InitMenuItems();
        }

        /// <summary>
        /// Read anew on every access, with no cached copy, so ReapplyPermission uses whatever
        /// operator SmartService holds at that moment.
        /// </summary>
        public SmartService.Client.Business.Models.OperatorModel Model
        {
            get { return ApplicationContext.Current.SmartService.Operator; }
        }

        /// <summary>
        /// Each menu property is stored through the base class's GetProperty/SetProperty. The
        /// private setters are assigned only in InitMenuItems, so the item instances stay the same
        /// for the menu's lifetime.
        /// </summary>
        public MenuItem DefaultMenu
        {
            get { return this.GetProperty<MenuItem>(); }
            private set { this.SetProperty(value); }
        }
        public MenuItem OptionsMenu
        {
            get { return this.GetProperty<MenuItem>(); }
            private set { this.SetProperty(value); }
        }
        public MenuItem GeneralHomeMenu
        {
            get { return this.GetProperty<MenuItem>(); }
            private set { this.SetProperty(value); }
        }
        public MenuItem OperationCardholdersMenu
        {
            get { return this.GetProperty<MenuItem>(); }
            private set { this.SetProperty(value); }
        }
        public MenuItem OperationEventMenu
        {
            get { return this.GetProperty<MenuItem>(); }
            private set { this.SetProperty(value); }
        }
        public MenuItem OperationVideoMenu
        {
            get { return this.GetProperty<MenuItem>(); }
            private set { this.SetProperty(value); }
        }
        public MenuItem OperationMapMenu
        {
            get { return this.GetProperty<MenuItem>(); }
            private set { this.SetProperty(value); }
        }
        public MenuItem OperationDevicesMenu
        {
            get { return this.GetProperty<MenuItem>(); }
            private set { this.SetProperty(value); }
        }
        public MenuItem OperationIntrusionsMenu
        {
            get { return this.GetProperty<MenuItem>(); }
            private set { this.SetProperty(value); }
        }
        public MenuItem OperationReportMenu
        {
            get { return this.GetProperty<MenuItem>(); }
            private set { this.SetProperty(value); }
        }
        public MenuItem OperationActionSchedulerMenu
        {
            get { return this.GetProperty<MenuItem>(); }
            private set { this.SetProperty(value); }
        }
        public MenuItem ConfigurationAccessLevelMenu
        {
            get { return this.GetProperty<MenuItem>(); }
            private set { this.SetProperty(value); }
        }
        public MenuItem ConfigurationScheduleMenu
        {
            get { return this.GetProperty<MenuItem>(); }
            private set { this.SetProperty(value); }
        }
        public MenuItem ConfigurationHolidayMenu
        {
            get { return this.GetProperty<MenuItem>(); }
            private set { this.SetProperty(value); }
        }
        public MenuItem ConfigurationOperatorMenu
        {
            get { return this.GetProperty<MenuItem>(); }
            private set { this.SetProperty(value); }
        }
        public MenuItem ConfigurationTenantListMenu
        {
            get { return this.GetProperty<MenuItem>(); }
            private set { this.SetProperty(value); }
        }
        public MenuItem ConfigurationSiteInfoMenu
        {
            get { return this.GetProperty<MenuItem>(); }
            private set { this.SetProperty(value); }
        }
        public MenuItem HardwareSetupMenu
        {
            get { return this.GetProperty<MenuItem>(); }
            private set { this.SetProperty(value); }
        }

        public NWidget MenuControl { get; set; }

        /// <summary>
        /// Ids are grouped by area: 0 and 1 for general items, 20 for home, 1xx for operations, 2xx
        /// for configuration and 310 for hardware setup. Every item passes through CreateMenuItem.
        /// Without that call the item would be reachable by its property but invisible to
        /// GetMenuItem, SetState and ClearMenuItemStates. Each view factory runs only when the
        /// item's lambda is invoked, not here.
        /// </summary>
        private void InitMenuItems()
        {
            // Unlike the other items, the default item and the options item use empty NImage
            // instances rather than resource images. The default item is always enabled.
            DefaultMenu = this.CreateMenuItem(new MenuItem(0, new NImage(), new NImage(), AccessSimpleRights.Enable, Resources.SR.NewTab,
                MenuItemState.Normal, () => ViewManager.Create<DefaultView>()));

            // Options is enabled only when both ToolMenu and WebTools are Enable. For example,
            // ToolMenu Enable with WebTools Disable gives Disable.
            OptionsMenu = this.CreateMenuItem(new MenuItem(1, new NImage(), new NImage(), Model.ToolMenu == AccessSimpleRights.Enable && Model.WebTools == AccessSimpleRights.Enable ? AccessSimpleRights.Enable : AccessSimpleRights.Disable, 
                Resources.SR.Options,
                MenuItemState.Normal, () => ViewManager.Create(() => { return new Main.Options.OptionsView(); })));
            GeneralHomeMenu = this.CreateMenuItem(new MenuItem(20, new NImage(), new NImage(), AccessSimpleRights.Enable, Resources.SR.Home,
                MenuItemState.Normal, () => ViewManager.Create(() => { return new Home.HomeView(); })));
            // The cardholder item takes its right from OperationUserMenu.
            OperationCardholdersMenu = this.CreateMenuItem(new MenuItem(110, Resources.CResources.Image_Menu_cardholder_normal_png, Resources.CResources.Image_Menu_cardholder_inverse_png,
                Model.OperationUserMenu, Resources.SR.Cardholder,
                MenuItemState.Normal, 
                () => ViewManager.Create(() => { return new Operation.CardHolder.CardholderMainView(); })));
            OperationEventMenu = this.CreateMenuItem(new MenuItem(120, Resources.CResources.Image_Menu_event_normal_png, Resources.CResources.Image_Menu_event_inverse_png,
                Model.OperationEventMenu, Resources.SR.Event,
                MenuItemState.Normal,
                () => ViewManager.Create(() => { return new Operation.Event.EventView(); })));
            OperationVideoMenu = this.CreateMenuItem(new MenuItem(130, Resources.CResources.Image_Menu_video_normal_png, Resources.CResources.Image_Menu_video_inverse_png,
                Model.OperationVideoMenu, Resources.SR.Video,
                MenuItemState.Normal,
                () => ViewManager.Create(() => { return new Operation.Video.VideoView(); })));
            OperationMapMenu = this.CreateMenuItem(new MenuItem(140, Resources.CResources.Image_Menu_map_normal_png, Resources.CResources.Image_Menu_map_inverse_png,
                Model.OperationMapMenu, Resources.SR.Map,
                MenuItemState.Normal,
                () => ViewManager.Create(() => { return new Operation.Maps.MapView(); })));

            // The devices item is enabled when at least one of the door, relay, input or
            // door-elevator rights is Enable. For example, door Disable with relay Enable gives
            // Enable.
            OperationDevicesMenu = this.CreateMenuItem(new MenuItem(150, Resources.CResources.Image_Menu_devices_normal_png, Resources.CResources.Image_Menu_devices_inverse_png,
                this.AnyAccess(Model.OperationDoorMenu, Model.OperationRelayMenu, Model.OperationInputMenu,Model.OperationDoorElevatorMenu), Resources.SR.Operations,
                MenuItemState.Normal,
                () => ViewManager.Create(() => { return new Operation.Device.DeviceMainView(); })));
            // Intrusion needs ExistIntegratedPanel to equal true and OperationIntegratedPanelMenu
            // to be Enable. If either check fails, the result is Disable.
            OperationIntrusionsMenu = this.CreateMenuItem(new MenuItem(160, Resources.CResources.Image_Menu_Intrusion_normal_png, Resources.CResources.Image_Menu_Intrusion_inverse_png,
                Model.ExistIntegratedPanel == true && Model.OperationIntegratedPanelMenu == AccessSimpleRights.Enable ? AccessSimpleRights.Enable : AccessSimpleRights.Disable, Resources.SR.Intrusion,
                MenuItemState.Normal,
                () => ViewManager.Create(() => { return new Operation.Intrusion.IntrusionMainView(); })));
            OperationReportMenu = this.CreateMenuItem(new MenuItem(170, Resources.CResources.Image_Menu_reports_normal_png, Resources.CResources.Image_Menu_reports_inverse_png,
                Model.OperationReportMenu, Resources.SR.Report,
                MenuItemState.Normal,
                () => ViewManager.Create(() => { return new Operation.Report.ChooseReportView(); })));
            OperationActionSchedulerMenu = this.CreateMenuItem(new MenuItem(180, Resources.CResources.Image_Menu_action_scheduler_normal_png, Resources.CResources.Image_Menu_action_scheduler_inverse_png,
                Model.OperationActionSchedulerMenu, Resources.SR.ActionScheduler,
                MenuItemState.Normal,
                () => ViewManager.Create(() => { return new Operation.ActionScheduler.ActionSchedulerListView(); })));
             
            ConfigurationAccessLevelMenu = this.CreateMenuItem(new MenuItem(210, Resources.CResources.Image_Menu_access_level_normal_png, Resources.CResources.Image_Menu_access_level_inverse_png,
                Model.ConfigurationAccessLevelMenu, Resources.SR.AccessLevelTitle,
                MenuItemState.Normal,
                () => ViewManager.Create(() => { return new Configuration.AccessLevel.AccessLevelView(); })));
            ConfigurationScheduleMenu = this.CreateMenuItem(new MenuItem(220, Resources.CResources.Image_Menu_schedule_normal_png, Resources.CResources.Image_Menu_schedule_inverse_png,
                Model.ConfigurationScheduleMenu, Resources.SR.Schedule,
                MenuItemState.Normal,
                () => ViewManager.Create(() => { return new Operation.Schedule.ScheduleMainView(); })));
            ConfigurationHolidayMenu = this.CreateMenuItem(new MenuItem(230, Resources.CResources.Image_Menu_holiday_normal_png, Resources.CResources.Image_Menu_holiday_inverse_png,
                Model.ConfigurationHolidayMenu, Resources.SR.Holiday,
                MenuItemState.Normal,
                () => ViewManager.Create(() => { return new Configuration.Holiday.HolidayView(); })));
            ConfigurationOperatorMenu = this.CreateMenuItem(new MenuItem(240, Resources.CResources.Image_Menu_operator_normal_png, Resources.CResources.Image_Menu_operator_inverse_png,
                Model.ConfigurationOperatorMenu, Resources.SR.Operator,
                MenuItemState.Normal,
                () => ViewManager.Create(() => { return new Configuration.Operator.OperatorMainView(); })));
            ConfigurationTenantListMenu = this.CreateMenuItem(new MenuItem(250, Resources.CResources.Image_Menu_tenants_normal_png, Resources.CResources.Image_Menu_tenants_inverse_png,
                Model.ConfigurationTenantListMenu, Resources.SR.TenantListMenu,
                MenuItemState.Normal,
                () => ViewManager.Create(() => { return new Configuration.Tenant.TenantView(); })));
            // Site info is enabled only when ConfigurationSiteMenu is Enable and the operator's
            // SiteAssignationProperty is anything other than ReadWrite. A ReadWrite assignment
            // therefore disables it even when the site menu right is Enable. The property is read
            // through ApplicationContext directly, which is the same operator object that Model
            // returns.
            ConfigurationSiteInfoMenu = this.CreateMenuItem(new MenuItem(260, Resources.CResources.Image_Menu_site_info_normal_png, Resources.CResources.Image_Menu_site_info_inverse_png,
                Model.ConfigurationSiteMenu == AccessSimpleRights.Enable 
                    && ApplicationContext.Current.SmartService.Operator.SiteAssignationProperty != SiteAssignationProperties.ReadWrite ? AccessSimpleRights.Enable : AccessSimpleRights.Disable, Resources.SR.SiteInfo,
                MenuItemState.Normal,
                () => ViewManager.Create(() => { return new Configuration.SiteInfo.Views.SiteInfoView(); })));

            HardwareSetupMenu = this.CreateMenuItem(new MenuItem(310, Resources.CResources.Image_Menu_hardware_setup_normal_png, Resources.CResources.Image_Menu_hardware_setup_inverse_png,
                Model.HardwareSetupMenu, Resources.SR.HardwareSetup,
                MenuItemState.Normal,
                () => ViewManager.Create(() => { return new Installation.HardwareSetup.HardwareSetupView(); })));
        }

        /// <summary>
        /// Recomputes each item's OperatorRight with the same expressions InitMenuItems uses, so
        /// any rule changed or item added there must be mirrored here. The existing item instances
        /// are kept. Their ids, images, states and list membership are not touched; only their
        /// rights change.
        /// </summary>
        public void ReapplyPermission()
        {
            // The default and home items are reset to Enable unconditionally, matching how they
            // are created.
            this.DefaultMenu.OperatorRight = AccessSimpleRights.Enable;

            this.OptionsMenu.OperatorRight = Model.ToolMenu == AccessSimpleRights.Enable && Model.WebTools == AccessSimpleRights.Enable ? AccessSimpleRights.Enable : AccessSimpleRights.Disable;
            this.GeneralHomeMenu.OperatorRight = AccessSimpleRights.Enable;
            this.OperationCardholdersMenu.OperatorRight = Model.OperationUserMenu;
            this.OperationEventMenu.OperatorRight = Model.OperationEventMenu;
            this.OperationVideoMenu.OperatorRight = Model.OperationVideoMenu;
            this.OperationMapMenu.OperatorRight = Model.OperationMapMenu;
            this.OperationDevicesMenu.OperatorRight = this.AnyAccess(Model.OperationDoorMenu, Model.OperationRelayMenu, Model.OperationInputMenu,Model.OperationDoorElevatorMenu);
            this.OperationIntrusionsMenu.OperatorRight = Model.ExistIntegratedPanel == true && Model.OperationIntegratedPanelMenu == AccessSimpleRights.Enable ? AccessSimpleRights.Enable : AccessSimpleRights.Disable;
            this.OperationReportMenu.OperatorRight = Model.OperationReportMenu;
            this.OperationActionSchedulerMenu.OperatorRight = Model.OperationActionSchedulerMenu;

            this.ConfigurationAccessLevelMenu.OperatorRight = Model.ConfigurationAccessLevelMenu;
            this.ConfigurationScheduleMenu.OperatorRight = Model.ConfigurationScheduleMenu;
            this.ConfigurationHolidayMenu.OperatorRight = Model.ConfigurationHolidayMenu;
            this.ConfigurationOperatorMenu.OperatorRight = Model.ConfigurationOperatorMenu;
            this.ConfigurationTenantListMenu.OperatorRight = Model.ConfigurationTenantListMenu;
            this.ConfigurationSiteInfoMenu.OperatorRight = Model.ConfigurationSiteMenu == AccessSimpleRights.Enable
                    && ApplicationContext.Current.SmartService.Operator.SiteAssignationProperty != SiteAssignationProperties.ReadWrite ? AccessSimpleRights.Enable : AccessSimpleRights.Disable;

            this.HardwareSetupMenu.OperatorRight = Model.HardwareSetupMenu;
        }

        /// <summary>
        /// Returns Enable as soon as one entry is Enable. Null entries and any other value are
        /// passed over. For example, (null, Disable, Enable) gives Enable, while an empty argument
        /// list or all-null entries give Disable.
        /// </summary>
        private AccessSimpleRights AnyAccess(params AccessSimpleRights?[] rights)
        {
            foreach (AccessSimpleRights? right in rights)
            {
                if (right == AccessSimpleRights.Enable)
                {
                    return AccessSimpleRights.Enable;
                }
            }

            return AccessSimpleRights.Disable;
        }

        /// <summary>
        /// Registers the item and hands it back, so a property can be assigned and the item
        /// registered in one expression. Duplicate ids are not checked here.
        /// </summary>
        private MenuItem CreateMenuItem(MenuItem menuItem)
        {
            this.menuItems.Add(menuItem);

            return menuItem;
        }

        /// <summary>
        /// A null id returns null without searching. Otherwise the result is the first registered
        /// item whose Id equals id, or null if none matches. With duplicate ids, only the
        /// earliest-created item is returned.
        /// </summary>
        public MenuItem GetMenuItem(int? id)
        {
            if (id == null)
            {
                return null;
            }

            return this.menuItems.FirstOrDefault(m => m.Id == id);
        }

        /// <summary>
        /// Marks the matching item Activated but leaves every other item's state as it was. Call
        /// ClearMenuItemStates first if only one item should appear active. The state changes
        /// before Click is raised, so handlers already see the item as Activated.
        /// </summary>
        public void SetActive(MenuItem menuItem, bool triggerEvent = true)
        {
            this.SetState(menuItem, MenuItemState.Activated);

            if (triggerEvent)
            {
                Click?.Invoke(this, menuItem);
            }
        }

        /// <summary>
        /// Resets only the matching item, and never raises Click.
        /// </summary>
        public void SetNormal(MenuItem menuItem)
        {
            this.SetState(menuItem, MenuItemState.Normal);
        }

        /// <summary>
        /// Sets every registered item to Normal directly, without going through the id matching
        /// that SetState uses.
        /// </summary>
        public void ClearMenuItemStates()
        {
            foreach (MenuItem menuItem in this.menuItems)
            {
                menuItem.State = MenuItemState.Normal;
            }
        }

        /// <summary>
        /// Activates the home item (id 20) without raising Click, unlike SetActive with its default
        /// argument. Other items keep their current states.
        /// </summary>
        public void SelectHome()
        {
            this.SetState(this.GeneralHomeMenu, MenuItemState.Activated);
        }

        public IEnumerable<PropertyInfo> GetMenuItemProperties()
        {
            return null;
        }

        /// <summary>
        /// Matches by Id rather than by reference, so a different MenuItem object with the same Id
        /// still changes the registered item. The whole list is walked, so every item that shares
        /// the Id gets the new state. A null menuItem changes nothing.
        /// </summary>
        private void SetState(MenuItem menuItem, MenuItemState state)
        {
            if (menuItem == null)
            {
                return;
            }

            foreach (MenuItem m in this.menuItems)
            {
                if (m.Id == menuItem.Id)
                {
                    m.State = state;
                }
            }
        }
    }
}
