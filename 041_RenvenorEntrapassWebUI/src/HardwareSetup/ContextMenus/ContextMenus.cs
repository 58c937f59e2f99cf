/*
 * Keeps one lazily created instance of each kind of context menu and routes map items to the right
 * one by component type. Update refreshes the menu that matches a map item, looking up that item's
 * state by id in the supplied state collection. For intrusion sub-components it chooses the menu
 * by sub-component and passes the operations through. GetContextMenu returns the items of the
 * matching menu, or the no-option menu's items when that list is empty. ResetMenus resets only
 * menus that already exist, and the two static helpers open windows for a component id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Operation.Device.Controls.Doors;
using Renvenor.Entrapass.Web.UI.Operation.Maps;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public class ContextMenus
    {
        /// <summary>
        /// Each menu is built on first access of its property, not when this class is constructed.
        /// The default Lazy mode runs the factory at most once, even when threads race.
        /// </summary>
        private Lazy<NoOptionContextMenu> noOptionContextMenu = new Lazy<NoOptionContextMenu>(() => new NoOptionContextMenu());

        private Lazy<DoorContextMenu> doorContextMenu = new Lazy<DoorContextMenu>(() => new DoorContextMenu());

        private Lazy<RelayContextMenu> relayContextMenu = new Lazy<RelayContextMenu>(() => new RelayContextMenu());

        private Lazy<InputContextMenu> inputContextMenu = new Lazy<InputContextMenu>(() => new InputContextMenu());

        private Lazy<MapContextMenu> mapContextMenu = new Lazy<MapContextMenu>(() => new MapContextMenu());

        private Lazy<VideoViewContextMenu> videoViewContextMenu = new Lazy<VideoViewContextMenu>(() => new VideoViewContextMenu());

        private Lazy<CameraContextMenu> cameraContextMenu = new Lazy<CameraContextMenu>(() => new CameraContextMenu());

        private Lazy<IntrusionPanelContextMenu> intrusionPanelContextMenu = new Lazy<IntrusionPanelContextMenu>(() => new IntrusionPanelContextMenu());

        private Lazy<IntrusionPartitionContextMenu> intrusionPartitionContextMenu = new Lazy<IntrusionPartitionContextMenu>(() => new IntrusionPartitionContextMenu());

        private Lazy<IntrusionVirtualKeypadContextMenu> intrusionVirtualKeypadContextMenu = new Lazy<IntrusionVirtualKeypadContextMenu>(() => new IntrusionVirtualKeypadContextMenu());

        private Lazy<IntrusionZoneContextMenu> intrusionZoneContextMenu = new Lazy<IntrusionZoneContextMenu>(() => new IntrusionZoneContextMenu());

        private Lazy<GatewayContextMenu> gatewayContextMenu = new Lazy<GatewayContextMenu>(() => new GatewayContextMenu());

        private Lazy<ControllerContextMenu> controllerContextMenu = new Lazy<ControllerContextMenu>(() => new ControllerContextMenu());

        private Lazy<ConnectionContextMenu> connectionContextMenu = new Lazy<ConnectionContextMenu>(() => new ConnectionContextMenu());
        
        private Lazy<MapObjectModelContextMenu> mapObjectModelContextMenu = new Lazy<MapObjectModelContextMenu>(() => new MapObjectModelContextMenu());

        private Lazy<EventListContextMenu> eventListContextMenu = new Lazy<EventListContextMenu>(() => new EventListContextMenu());

        /// <summary>
        /// Reading any of these properties creates the menu if it does not exist yet, so
        /// GetContextMenu and Update can both create menus.
        /// </summary>
        public NoOptionContextMenu NoOptionContextMenu => this.noOptionContextMenu.Value;

        public DoorContextMenu DoorContextMenu => this.doorContextMenu.Value;

        public RelayContextMenu RelayContextMenu => this.relayContextMenu.Value;

        public InputContextMenu InputContextMenu => this.inputContextMenu.Value;

        public MapContextMenu MapContextMenu => this.mapContextMenu.Value;

        public VideoViewContextMenu VideoViewContextMenu => this.videoViewContextMenu.Value;

        public CameraContextMenu CameraContextMenu => this.cameraContextMenu.Value;

        public IntrusionPanelContextMenu IntrusionPanelContextMenu => this.intrusionPanelContextMenu.Value;

        public IntrusionPartitionContextMenu IntrusionPartitionContextMenu => this.intrusionPartitionContextMenu.Value;

        public IntrusionVirtualKeypadContextMenu IntrusionVirtualKeypadContextMenu => this.intrusionVirtualKeypadContextMenu.Value;

        public IntrusionZoneContextMenu IntrusionZoneContextMenu => this.intrusionZoneContextMenu.Value;

        public GatewayContextMenu GatewayContextMenu => this.gatewayContextMenu.Value;

        public ControllerContextMenu ControllerContextMenu => this.controllerContextMenu.Value;

        public ConnectionContextMenu ConnectionContextMenu => this.connectionContextMenu.Value;

        public MapObjectModelContextMenu MapObjectModelContextMenu => this.mapObjectModelContextMenu.Value;

        public EventListContextMenu EventListContextMenu => this.eventListContextMenu.Value;

        /// <summary>
        /// Component types without a case fall through without updating any menu. When states is
        /// null, each state lookup below yields null instead of throwing, so the menus receive null
        /// states.
        /// </summary>
        public async Task Update(MapItemViewModel mapItem, ComponentStateModel<IComponent, ComponentStateItemModel> states, System.Collections.Generic.IEnumerable<Renvenor.Entrapass.SmartService.Client.Business.Models.Panels.OperationInfoModel> operations = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // IntrusionSub needs the sub-component to pick a menu, so the first switch only sets
            // this flag and the second switch does the dispatch.
            var needProcessIntusion = false;

            switch (mapItem.MapItem.Component)
            {
                case ComponentType.Controller:
                    this.ControllerContextMenu.Update();
                    break;
                case ComponentType.Map:
                    this.MapContextMenu.Update();
                    break;
                case ComponentType.Gateway:
                    this.GatewayContextMenu.Update();
                    break;
                case ComponentType.Connection:
                    this.ConnectionContextMenu.Update();
                    break;
                case ComponentType.Door:
                    {
                        // The state is matched by the map item's id, not by the component model,
                        // which is not loaded until the call on the next line.
                        var state = states?.ComponentStates.FirstOrDefault(s => s.Key.Id == mapItem.MapItem.Id).Value;

                        // This must finish before the next two lines, which read MapItemComponent
                        // and AssociatedComponents.
                        await mapItem.InitializeComponentAsync(cancellationToken);

                        var doorModel = (DoorFieldModel)mapItem.MapItemComponent;
                        // The associated components are looked up by the door's own id to find the
                        // exit door. The direct cast keeps null as null but throws if the entry is
                        // a different type.
                        var exitDoorModel = (DoorFieldModel)mapItem.AssociatedComponents[doorModel.Id];
                        // With no exit door, exitState stays null, and the update below receives
                        // null instead of an exit-state array.
                        var exitState = exitDoorModel != null ? states?.ComponentStates.FirstOrDefault(s => s.Key.Id == exitDoorModel.Id).Value : null;

                        // This call is awaited, so Update finishes only after the door menu is
                        // refreshed, and any exception it raises reaches the caller.
                        await this.DoorContextMenu.UpdateAsync(new[] { (DoorStateItemModel)state }, new[] { doorModel }, exitState != null ? new[] { (DoorStateItemModel)exitState } : null, cancellationToken);
                    }
                    break;
                case ComponentType.Output:
                    {
                        var relayState = states?.ComponentStates.FirstOrDefault(s => s.Key.Id == mapItem.MapItem.Id).Value;

                        // A missing state is still wrapped, giving an array with one null element
                        // rather than an empty array. The direct cast throws if the state is not a
                        // relay state.
                        this.RelayContextMenu.Update(new [] { (RelayStateItemModel)relayState });
                    }
                    break;
                case ComponentType.Input:
                    {
                        var alarmInputState = states?.ComponentStates.FirstOrDefault(s => s.Key.Id == mapItem.MapItem.Id).Value;
                        // Same wrapping as the relay case: a missing state becomes a one-element
                        // array holding null.
                        this.InputContextMenu.Update(new [] { (InputStateItemModel)alarmInputState });
                    }
                    break;
                case ComponentType.Camera:
                    this.CameraContextMenu.Update();
                    break;
                case ComponentType.Video:
                    this.VideoViewContextMenu.Update();
                    break;
                case ComponentType.Intrusion:
                    this.IntrusionPanelContextMenu.Update();
                    break;
                case ComponentType.IntrusionSub:
                    needProcessIntusion = true;
                    break;
            }

            // Sub-component values other than the three listed leave every intrusion menu
            // untouched.
            if (needProcessIntusion)
            {
                switch (mapItem.MapItem.SubComponent)
                {
                    case SubComponentType.Zone:
                        // Zone and partition receive an extra false argument, while the keypad
                        // menu takes only the operations.
                        this.IntrusionZoneContextMenu.Update(operations, false);
                        break;
                    case SubComponentType.Partition:
                        this.IntrusionPartitionContextMenu.Update(operations, false);
                        break;
                    case SubComponentType.VirtualKeypad:
                        this.IntrusionVirtualKeypadContextMenu.Update(operations);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the current item collection of the matching menu without refreshing it, so its
        /// contents are whatever the menu holds now. Unlisted component types, or IntrusionSub with
        /// an unlisted sub-component, return null.
        /// </summary>
        public ICollection<ContextMenuItemModelBase> GetContextMenu(ComponentType component, SubComponentType subComponent)
        {
            // As in Update, IntrusionSub is resolved in a second switch that uses subComponent.
            var needProcessIntusion = false;
            ICollection<ContextMenuItemModelBase> contextMenu = null;

            switch (component)
            {
                case ComponentType.Door:
                    contextMenu = this.DoorContextMenu.ContextMenu;
                    break;
                case ComponentType.Output:
                    contextMenu = this.RelayContextMenu.ContextMenu;
                    break;
                case ComponentType.Input:
                    contextMenu = this.InputContextMenu.ContextMenu;
                    break;
                case ComponentType.Map:
                    contextMenu = this.MapContextMenu.ContextMenu;
                    break;
                case ComponentType.Camera:
                    contextMenu = this.CameraContextMenu.ContextMenu;
                    break;
                case ComponentType.Video:
                    contextMenu = this.VideoViewContextMenu.ContextMenu;
                    break;
                case ComponentType.Controller:
                    contextMenu = this.ControllerContextMenu.ContextMenu;
                    break;
                case ComponentType.Connection:
                    contextMenu = this.ConnectionContextMenu.ContextMenu;
                    break;
                case ComponentType.Gateway:
                    contextMenu = this.GatewayContextMenu.ContextMenu;
                    break;
                case ComponentType.Intrusion:
                    contextMenu = this.IntrusionPanelContextMenu.ContextMenu;
                    break;
                case ComponentType.IntrusionSub:
                    needProcessIntusion = true;
                    break;
            }

            if (needProcessIntusion)
            {
                switch (subComponent)
                {
                    case SubComponentType.Zone:
                        contextMenu = this.IntrusionZoneContextMenu.ContextMenu;
                        break;
                    case SubComponentType.Partition:
                        contextMenu = this.IntrusionPartitionContextMenu.ContextMenu;
                        break;
                    case SubComponentType.VirtualKeypad:
                        contextMenu = this.IntrusionVirtualKeypadContextMenu.ContextMenu;
                        break;
                }
            }

            // A null result stays null, but an empty list is replaced. For example, a door menu
            // with zero items returns the no-option menu's items, while one with three items
            // returns those three.
            if (contextMenu != null && contextMenu.Count == 0)
            {
                return this.NoOptionContextMenu.ContextMenu;
            }

            return contextMenu;
        }

        /// <summary>
        /// Being async void, this returns to the caller at the first await, and the caller cannot
        /// await it or catch its exceptions. The window opens only after the statuses arrive.
        /// </summary>
        public static async void ShowFullStatus(int componentId, CancellationToken cancellationToken)
        {
            var statuses = await ApplicationContext.Current.ComponentService.GetFullStatusAsync(componentId, cancellationToken);
            // Each status adds one filled, centered label to this panel. The scroll wrapper
            // scrolls vertically only when needed and never horizontally.
            var statusPanel = new NDockPanel { UserClass = "FullStatusContent" };
            
            var scrollContent = new CScrollContent { Content = statusPanel, VScrollMode = ENScrollMode.WhenNeeded, HScrollMode = ENScrollMode.Never, HorizontalPlacement = ENHorizontalPlacement.Fill, BorderThickness = new NMargins(0) };

            foreach (var statusModel in statuses)
            {
                var statusLable = new NLabel(statusModel.Status) { HorizontalPlacement = ENHorizontalPlacement.Fill, TextAlignment = ENContentAlignment.MiddleCenter };
                statusPanel.Add(statusLable);
            }

            // The view is built through a factory lambda. The window is modal and its height is
            // capped at 700.
            var nativeWindowModel = new NativeWindowViewModel(() => new GenericWindowView(null, SR.FullStatus, scrollContent)) { Modal = true, OkCancel = true, MaxHeight = 700 };

            // Hiding Cancel in the OK/Cancel footer leaves OK as the only button.
            nativeWindowModel.Footer.OkCancel.CancelButton.Visibility = ENVisibility.Collapsed;

            ApplicationContext.Current.WindowManager.Show(nativeWindowModel);
        }

        /// <summary>
        /// Forwards directly to LastAccessView with the same arguments.
        /// </summary>
        public static void ShowLastAccess(int componentId, DoorTypes doorType)
        {
            LastAccessView.Show(componentId, doorType);
        }

        /// <summary>
        /// Thirteen menus are reset here. The no-option, map-object-model and event-list menus are
        /// not included.
        /// </summary>
        public void ResetMenus()
        {
            ResetMenu(this.doorContextMenu);
            ResetMenu(this.relayContextMenu);
            ResetMenu(this.inputContextMenu);
            ResetMenu(this.mapContextMenu);
            ResetMenu(this.videoViewContextMenu);
            ResetMenu(this.cameraContextMenu);
            ResetMenu(this.intrusionPanelContextMenu);
            ResetMenu(this.intrusionPartitionContextMenu);
            ResetMenu(this.intrusionVirtualKeypadContextMenu);
            ResetMenu(this.intrusionZoneContextMenu);
            ResetMenu(this.gatewayContextMenu);
            ResetMenu(this.controllerContextMenu);
            ResetMenu(this.connectionContextMenu);
        }

        /// <summary>
        /// Reset is called only on menus that already exist, so resetting never constructs a menu
        /// just to reset it.
        /// </summary>
        internal static void ResetMenu<T>(Lazy<T> menu) where T : ContextMenuBase
        {
            if (menu.IsValueCreated)
            {
                menu.Value.Reset();
            }
        }
    }
}
