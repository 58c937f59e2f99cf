/*
 * Renders one map object as a Nevron widget: a bordered icon box with up to two status icons and a
 * triangle arrow on one side, placed and sized by Fx formula strings scaled by a ratio expression.
 * The constructor only builds the widget tree, and InitializeAsync must run afterwards to load the
 * icon, the door's exit device and the context menu, then draw. Every redraw goes through
 * RedrawIconAsync, which runs BuildArrow, then RebuildStatusIconsAsync, then SetFx, in that order.
 * In edit mode the left mouse button drags the item within the map bounds, and menu clicks change
 * its double-click action or orientation or remove it. Outside edit mode, menu clicks are
 * dispatched by the tag's runtime type to the matching component menu, and CommandExecuted is
 * raised afterwards.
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
using Nevron.Nov.Text;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Converters.Doors;
using Renvenor.Entrapass.Web.UI.Converters.Inputs;
using Renvenor.Entrapass.Web.UI.Converters.Relays;
using Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus;
using Renvenor.Entrapass.Web.UI.Operation.Intrusion.GridViewItems;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Maps
{
    /// <summary>
    /// GetWidget hands out mainPanel, and the drag code casts mainPanel.ParentNode to NWidget, so
    /// the host has to place that panel inside a widget before dragging starts.
    /// </summary>
    public class MapItemControl : ControlBase
    {
        /// <summary>
        /// Shared menu set: the per-component menus are reset and updated here before they are
        /// shown, and they also execute the chosen commands.
        /// </summary>
        private readonly ContextMenus contextMenus;
        /// <summary>
        /// Source of live component states, per-type door, relay and input states, map dimensions,
        /// and the double-click definitions offered in edit mode.
        /// </summary>
        private readonly MapControlViewModel mapViewModel;

        private readonly MapItemViewModel viewModel;
        /// <summary>
        /// Fixed at construction; it decides which mouse handlers are wired and which kind of menu
        /// is built.
        /// </summary>
        private bool editMode;
        /// <summary>
        /// Ratio expression with its "{0}" placeholder removed, for formulas evaluated on mainPanel
        /// itself.
        /// </summary>
        private string ratio;
        /// <summary>
        /// True for relays, inputs, doors and every panel except the trouble manager; it widens the
        /// icon container by 1.2 to make room for the status column.
        /// </summary>
        private bool hasStatusIcons;
        /// <summary>
        /// Same expression with "$Parent." inserted, for formulas evaluated on imageContainer, one
        /// level below mainPanel.
        /// </summary>
        private string childRatio;
        /// <summary>
        /// Same expression with "$Parent.$Parent." inserted, for the triangle, which sits two
        /// levels below mainPanel.
        /// </summary>
        private string grandChildRatio;
        /// <summary>
        /// Root widget. Its child 0 is imageContainer and child 1 is arrowPanel; the Fx formulas
        /// refer to "$Parent.0" and "$Parent.1" by index, so the order in which they are added
        /// matters.
        /// </summary>
        private NUserPanel mainPanel;
        private NSingleVisiblePanel arrowPanel;
        private CImageBox iconImage;
        private CTriangleBox triangleShape;
        private ContextMenuControl contextMenu;
        private CUserPanel imageContainer;
        /// <summary>
        /// Column on the right of the icon container that holds the two status slots.
        /// </summary>
        private NUserPanel statusPanel;
        private NImageBox status1ImageBox;
        private NImageBox status2ImageBox;

        /// <summary>
        /// ratio is a formula template in which "{0}" marks where a path prefix goes. ratioFunction
        /// returns the same scale as a number, for converting pointer positions back into map
        /// units.
        /// </summary>
        public MapItemControl(ContextMenus contextMenus, MapObjectModel mapObject, string ratio,
            MapControlViewModel mapViewModel, bool editMode, Func<double> ratioFunction)
        {
            this.contextMenus = contextMenus;
            // Decides whether the layout reserves room for status icons. Panels show them only
            // when the sub-component is not the trouble manager.
            switch (mapObject.Component)
            {
                case ComponentType.Relay:
                case ComponentType.Input:
                case ComponentType.Door:
                    hasStatusIcons = true;
                    break;
                case ComponentType.Panel:
                    hasStatusIcons = mapObject.SubComponent != SubComponentType.IntrusionTroubleManager;
                    break;
                default:
                    hasStatusIcons = false;
                    break;
            }

            this.mapViewModel = mapViewModel;
            this.viewModel = new MapItemViewModel(mapObject);
            // For a template such as "{0}Scale", these three produce "Scale", "$Parent.Scale" and
            // "$Parent.$Parent.Scale".
            this.ratio = ratio.Replace("{0}", string.Empty);
            this.childRatio = ratio.Replace("{0}", "$Parent.");
            this.grandChildRatio = ratio.Replace("{0}", "$Parent.$Parent.");
            this.editMode = editMode;
            this.Ratio = ratioFunction;
            // Must come after viewModel and editMode are assigned, because building the widgets
            // reads MapItem for the tooltip and editMode for the handler wiring.
            this.InitializeComponents();
        }

        public event EventHandler SelectionChanged;
        public event EventHandler RemoveItem;
        public event EventHandler DoubleClick;
        public event EventHandler OrientationChange;
        public event EventHandler CommandExecuted;

        /// <summary>
        /// In map units, not pixels; SetFx multiplies them by the ratio expression.
        /// </summary>
        public int? XPosition => this.MapItem.XPosition;

        public int? YPosition => this.MapItem.YPosition;


        public MapObjectModel MapItem => this.viewModel.MapItem;


        /// <summary>
        /// Returns null when the view model has no associated components yet.
        /// </summary>
        public IEnumerable<IComponent> AssociatedComponents =>
            this.viewModel.AssociatedComponents?.Select(keyValue => keyValue.Value);

        /// <summary>
        /// Looks up the live state whose key Id matches this item's Id. When any link in the chain
        /// is null, or no key matches, the result is null, and RebuildStatusIconsAsync then skips
        /// the component-specific icons.
        /// </summary>
        private ComponentStateItemModel MapItemState =>
            this.mapViewModel?.ComponentStates?.ComponentStates?.FirstOrDefault(s
                => s.Key.Id == this.MapItem?.Id).Value;


        private IEnumerable<MapDblClickDefinitionModel> MapDblClickDefinitions =>
            this.mapViewModel.MapDblClickDefinitionModel;

        public CTriangleBox Triangle => this.triangleShape;

        public CUserPanel ImageContainer => this.imageContainer;


        /// <summary>
        /// Current number of pixels per map unit; ScreenPositionToMapPosition divides by it.
        /// </summary>
        private Func<double> Ratio { get; }

        public override void Created()
        {
            base.Created();
        }

        /// <summary>
        /// Loads the main icon first. For doors it then fetches the exit device and stores it in
        /// AssociatedComponents under the entrance Id, which the door branch of ExecuteCommand
        /// reads back. After that it builds the menu and draws. A cancellation ends the sequence
        /// silently, leaving the later steps undone.
        /// </summary>
        public async Task InitializeAsync()
        {
            try
            {
                await this.LoadIconImageAsync();
                if (this.MapItem.Component == ComponentType.Door)
                {
                    await this.viewModel.InitializeComponentAsync(this.CancellationToken);
                    var mapItemComponent = this.viewModel.MapItemComponent;

                    var exitDevice = await this.viewModel.GetExitDoor((DoorFieldModel)mapItemComponent, this.CancellationToken);
                    this.viewModel.AssociatedComponents.Add(mapItemComponent.Id, exitDevice);
                }

                this.LoadContextMenu();
                await this.RedrawIconAsync();
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Updates the shared menus before they are shown. Panels also need the intrusion
        /// operations of their gateway; other components pass null operations.
        /// </summary>
        public async Task RefreshContextMenuAsync()
        {
            if (this.MapItem.Component == ComponentType.Panel)
            {
                await this.viewModel.InitializeComponentAsync(this.CancellationToken);
                var itemComponent = this.viewModel.MapItemComponent as PanelComponentFieldModel;
                // A missing GatewayId is sent as 0.
                var operations = await this.mapViewModel.LoadIntrusionComponentOperationsAsync(itemComponent.GatewayId.GetValueOrDefault(),
                    this.CancellationToken);

                // Keeps only operations for this panel's panel type and for the component kind
                // mapped from its sub-component. For example, a trouble manager matches only
                // virtual keypad operations.
                await this.contextMenus.Update(this.viewModel, this.mapViewModel.ComponentStates,
                    operations.Where(w => w.PanelType == itemComponent.PanelType &&
                                          w.ComponentType == this.GetPanelComponentOfType(itemComponent.SubComponent)),
                    this.CancellationToken);
            }
            else
            {
                await this.contextMenus.Update(this.viewModel, this.mapViewModel.ComponentStates, null,
                    this.CancellationToken);
            }
        }

        /// <summary>
        /// Maps a map sub-component onto the operation component type. Any unlisted value falls
        /// back to IntrusionZone.
        /// </summary>
        private PanelComponentOfTypes GetPanelComponentOfType(SubComponentType type)
        {
            switch (type)
            {
                case SubComponentType.IntrusionZone:
                    return PanelComponentOfTypes.IntrusionZone;
                case SubComponentType.IntrusionTroubleManager:
                    return PanelComponentOfTypes.IntrusionVirtualKeypad;
                case SubComponentType.IntrusionPartition:
                    return PanelComponentOfTypes.IntrusionPartition;
                default: return PanelComponentOfTypes.IntrusionZone;
            }
        }

        /// <summary>
        /// Runs a runtime command whose kind comes from the menu item's tag type. Service errors
        /// show the "component does not exist" modal and cancellations are ignored; in either case
        /// CommandExecuted is still raised at the end, just as after success. A tag of any other
        /// type does nothing except raise CommandExecuted.
        /// </summary>
        public async void ExecuteCommand(object command)
        {
            try
            {
                switch (command)
                {
                    case DoorCommandType doorCommand:
                    {
                        // The entrance door is the loaded component; the exit door is the entry
                        // stored by InitializeAsync under the entrance Id.
                        await this.viewModel.InitializeComponentAsync(this.CancellationToken);
                        var entranceDevice = (DoorFieldModel)this.viewModel.MapItemComponent;
                        var exitDevice = (DoorFieldModel)this.viewModel.AssociatedComponents[entranceDevice.Id];

                        await this.contextMenus.DoorContextMenu.ExecuteCommandAsync(entranceDevice, exitDevice,
                            this.mapViewModel.DoorStates, doorCommand, this.View, this.CancellationToken);
                        break;
                    }
                    case RelayCommandType relayCommand:
                    {
                        await this.viewModel.InitializeComponentAsync(this.CancellationToken);
                        // Relays and inputs pass the already loaded component wrapped in a
                        // completed task.
                        await this.contextMenus.RelayContextMenu.ExecuteCommandAsync(this.viewModel.MapItem.Id,
                            this.mapViewModel.RelayStates, relayCommand, this.View, this.CancellationToken,
                            Task.FromResult(this.viewModel.MapItemComponent));
                        break;
                    }
                    case InputCommandType inputCommand:
                    {
                        await this.viewModel.InitializeComponentAsync(this.CancellationToken);
                        await this.contextMenus.InputContextMenu.ExecuteCommandAsync(this.viewModel.MapItem.Id,
                            this.mapViewModel.InputStates, inputCommand, this.View, this.CancellationToken,
                            Task.FromResult(this.viewModel.MapItemComponent));
                        break;
                    }
                    case MapCommandType mapCommand:
                        // These menus need only the map object's Id, so no component is loaded
                        // first.
                        await this.contextMenus.MapContextMenu.ExecuteCommandAsync(this.MapItem.Id, mapCommand,
                            this.CancellationToken, this.View);
                        break;
                    case CameraCommandType cameraCommand:
                        await this.contextMenus.CameraContextMenu.ExecuteCommandAsync(this.MapItem.Id, cameraCommand,
                            this.CancellationToken);
                        break;

                    case VideoViewCommandType videoViewCommand:
                        await this.contextMenus.VideoViewContextMenu.ExecuteCommandAsync(this.MapItem.Id,
                            videoViewCommand, this.CancellationToken);
                        break;

                    case ControllerCommandType controllerCommand:
                        await this.contextMenus.ControllerContextMenu.ExecuteCommandAsync(this.MapItem.Id,
                            controllerCommand, this.CancellationToken);
                        break;

                    case ConnectionCommandType connectionCommand:
                        await this.contextMenus.ConnectionContextMenu.ExecuteCommandAsync(this.MapItem.Id,
                            connectionCommand, this.CancellationToken);
                        break;
                    case GatewayCommandType gatewayCommand:
                        await this.contextMenus.GatewayContextMenu.ExecuteCommandAsync(this.MapItem.Id,
                            gatewayCommand, this.CancellationToken);
                        break;
                    case IntrusionPanelCommandType intrusionPanelCommand:
                        await this.contextMenus.IntrusionPanelContextMenu.ExecuteCommandAsync(this.MapItem.Id,
                            intrusionPanelCommand, this.CancellationToken);
                        break;
                    case IntrusionPartitionCommandType intrusionPartitionCommand:
                        await this.contextMenus.IntrusionPartitionContextMenu.ExecuteCommandAsync(this.MapItem.Id,
                            intrusionPartitionCommand, this.CancellationToken, null);
                        break;
                    case IntrusionZoneCommandType intrusionZoneCommand:
                        await this.contextMenus.IntrusionZoneContextMenu.ExecuteCommandAsync(this.MapItem.Id,
                            intrusionZoneCommand, this.CancellationToken, null);
                        break;
                    // Operation tags come from the intrusion operations filtered in
                    // RefreshContextMenuAsync. Virtual keypad operations run synchronously; every
                    // other operation goes to the partition menu with a null command and the
                    // operation info.
                    case OperationInfoModel operationInfo:
                        if (operationInfo.ComponentType == PanelComponentOfTypes.IntrusionVirtualKeypad)
                        {
                            this.contextMenus.IntrusionVirtualKeypadContextMenu.ExecuteCommand(this.MapItem.Id, this.CancellationToken);
                            break;
                        }
                        await this.contextMenus.IntrusionPartitionContextMenu.ExecuteCommandAsync(this.MapItem.Id, null, this.CancellationToken, operationInfo);
                        break;
                }
            }
            catch (SmartServiceExceptionBase)
            {
                ApplicationContext.Current.WindowManager.ShowComponentDoesNotExistModal();
            }
            catch (OperationCanceledException)
            {
            }
            this.CommandExecuted?.Invoke(this, null);
        }

        /// <summary>
        /// Interprets edit-mode menu tags. Enum tags go to the typed overload, which overload
        /// resolution picks because command2 is statically a MapObjectModelCommandType, so this is
        /// not recursion. Integer tags are double-click definition values and are stored on the
        /// item unchanged.
        /// </summary>
        private async Task ExecuteEditCommandAsync(object command)
        {
            switch (command)
            {
                case MapObjectModelCommandType command2:
                    await ExecuteEditCommandAsync(command2);
                    break;

                case int command2:
                    MapItem.DoubleClick = command2;
                    break;
            }
        }

        /// <summary>
        /// None stores 0 and FullStatus stores 2 as the double-click action. The direction commands
        /// set orientations that BuildArrow and SetFx read: Top is 180 (arrow above the icon),
        /// Right is 270, Left is 90, and Bottom is 0 (arrow below).
        /// </summary>
        private async Task ExecuteEditCommandAsync(MapObjectModelCommandType mapObjectModelCommand)
        {
            switch (mapObjectModelCommand)
            {
                case MapObjectModelCommandType.None:
                    this.MapItem.DoubleClick = 0;
                    break;
                case MapObjectModelCommandType.FullStatus:
                    this.MapItem.DoubleClick = 2;
                    break;

                case MapObjectModelCommandType.Top:
                    await this.ChangeArrowDirectionAsync(180);
                    break;

                case MapObjectModelCommandType.Right:
                    await this.ChangeArrowDirectionAsync(270);
                    break;

                case MapObjectModelCommandType.Left:
                    await this.ChangeArrowDirectionAsync(90);
                    break;

                case MapObjectModelCommandType.Bottom:
                    await this.ChangeArrowDirectionAsync(0);
                    break;

                case MapObjectModelCommandType.Remove:
                    this.Remove();
                    break;
            }
        }

        /// <summary>
        /// Detaches the whole widget tree, then raises RemoveItem so the owner can drop its
        /// reference to this control.
        /// </summary>
        public void Remove()
        {
            this.mainPanel.RemoveAllChildren();
            this.mainPanel.RemoveFromParent();
            this.RemoveItem?.Invoke(this, null);
        }

        /// <summary>
        /// Ends a drag by removing the move handler from all three sources it was attached to in
        /// DragIcon_MouseDown.
        /// </summary>
        private void DragIcon_MouseUp(NMouseButtonEventArgs arg)
        {
            ((NWidget)this.mainPanel.ParentNode).MouseMove -= this.DragIcon_MouseMove;
            this.mainPanel.MouseMove -= this.DragIcon_MouseMove;
            this.mainPanel.MouseOut -= this.DragIcon_MouseMove;
        }

        /// <summary>
        /// Any button selects the item; only the left button starts a drag. The handler is also
        /// attached to the parent's MouseMove so the item keeps following the pointer after it
        /// leaves the icon.
        /// </summary>
        private void DragIcon_MouseDown(NMouseButtonEventArgs arg)
        {
            this.SelectionChanged?.Invoke(this, null);
            if (arg.Button == ENMouseButtons.Left)
            {
                ((NWidget)this.mainPanel.ParentNode).MouseMove += this.DragIcon_MouseMove;
                this.mainPanel.MouseMove += this.DragIcon_MouseMove;
                this.mainPanel.MouseOut += this.DragIcon_MouseMove;
            }
        }

        /// <summary>
        /// Centres the panel on the pointer by taking off half its size, converts the point to the
        /// parent's local coordinates, scales it to map units and clamps it to the map. Example:
        /// with Ratio 2 and a map width of 100, local x 250 gives 125, which is stored as 100; a
        /// negative value is stored as 0.
        /// </summary>
        private async void DragIcon_MouseMove(NMouseEventArgs arg)
        {
            var parentWidget = (NWidget)this.mainPanel.ParentNode;
            NPoint posInParent = arg.ScreenPosition;
            posInParent.X -= this.mainPanel.Width / 2.0d;
            posInParent.Y -= this.mainPanel.Height / 2.0d;
            parentWidget.TryScreenToLocal(posInParent, out NPoint posInShape);

            var xValue = this.ScreenPositionToMapPosition(posInShape.X);
            var yValue = this.ScreenPositionToMapPosition(posInShape.Y);
            if (xValue < 0)
                this.MapItem.XPosition = 0;
            else if (xValue <= this.mapViewModel.Map.Width)
                this.MapItem.XPosition = xValue;
            else this.MapItem.XPosition = this.mapViewModel.Map.Width;

            if (yValue < 0)
                this.MapItem.YPosition = 0;
            else if (yValue <= this.mapViewModel.Map.Height)
                this.MapItem.YPosition = yValue;
            else this.MapItem.YPosition = this.mapViewModel.Map.Height;

            // The new position only shows after SetFx rewrites the X and Y formulas, which this
            // redraw does.
            await this.RedrawIconAsync();
        }

        /// <summary>
        /// Wired to MouseDown outside edit mode, and it raises DoubleClick only for the
        /// double-press event.
        /// </summary>
        private void MainPanel_DoubleClick(NMouseButtonEventArgs arg)
        {
            if (arg.ButtonEvent == ENMouseButtonEvent.Double)
                this.DoubleClick?.Invoke(this, null);
        }

        /// <summary>
        /// The int cast truncates toward zero. With Ratio 2, a position of 7.9 becomes 3.
        /// </summary>
        private int ScreenPositionToMapPosition(double pos)
        {
            return (int)(pos / this.Ratio());
        }

        /// <summary>
        /// Stores the orientation, notifies listeners, and redraws so the arrow moves to its new
        /// side.
        /// </summary>
        public async Task ChangeArrowDirectionAsync(int orientation)
        {
            this.viewModel.MapItem.Orientation = orientation;
            this.OrientationChange?.Invoke(this, null);
            await this.RedrawIconAsync();
        }

        /// <summary>
        /// Every mouse-up selects the item. Outside edit mode the menus are reset; panels refresh
        /// their menu first and then get a fresh menu control, because their items depend on the
        /// intrusion operations. Other components keep the control built in LoadContextMenu and
        /// refresh it after showing. In edit mode the edit menu is rebuilt from the item and the
        /// double-click definitions every time.
        /// </summary>
        private async void MainPanel_MouseUp(NMouseButtonEventArgs arg)
        {
            try
            {
                var targetNode = arg.CurrentTargetNode;
                this.SelectionChanged?.Invoke(this, null);
                if (!editMode)
                {
                    this.contextMenus?.ResetMenus();
                    if (this.MapItem.Component == ComponentType.Panel)
                    {
                        await this.RefreshContextMenuAsync();
                        contextMenu = new ContextMenuControl(contextMenus.GetContextMenu(this.MapItem.Component,
                            this.MapItem.SubComponent), false, true);

                        contextMenu.Click += this.ContextMenu_Click;
                    }
                }
                else
                {
                    this.contextMenus?.MapObjectModelContextMenu.Update(this.MapItem, this.MapDblClickDefinitions);
                    this.contextMenu = new ContextMenuControl(contextMenus.MapObjectModelContextMenu.ContextMenu, false, true);
                    contextMenu.Click += this.ContextMenu_Click;
                }


                // The menu opens only for a right-click whose target is an NUserPanel.
                if (arg.Button == ENMouseButtons.Right && targetNode is NUserPanel)
                {
                    contextMenu.ShowContextMenuOnRightClick(arg, this.mainPanel);
                }

                if (!editMode)
                {
                    if (this.MapItem.Component != ComponentType.Panel)
                    {
                        await this.RefreshContextMenuAsync();
                    }

                    // Re-lays the menu's scroll content, since its items may have changed during
                    // the refresh above.
                    contextMenu.RefreshScrollContent();
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// The same tag means an edit command in edit mode and a runtime command otherwise.
        /// </summary>
        private async void ContextMenu_Click(object sender, ContextMenuEventArgs args)
        {
            if (this.editMode)
                await this.ExecuteEditCommandAsync(args.Item.Tag);
            else
            {
                this.ExecuteCommand(args.Item.Tag);
            }
        }

        public override NWidget GetWidget()
        {
            return this.mainPanel;
        }

        /// <summary>
        /// The tooltip shows the component name and its description on two lines. MainPanel_MouseUp
        /// is wired in both modes, so in edit mode a mouse-up both ends a drag and opens or updates
        /// the menu.
        /// </summary>
        private void InitializeComponents()
        {
            this.mainPanel = new NUserPanel();
            this.mainPanel.Tooltip =
                new NTooltip(MapControl.GetComponentNameWithColon(this.MapItem.Component, this.MapItem.SubComponent) + "\n" + this.MapItem.ComponentDescription);
            this.mainPanel.Tooltip.FirstShowDelay = 600;
            this.mainPanel.MouseUp += this.MainPanel_MouseUp;
            if (this.editMode)
            {
                this.mainPanel.MouseDown += this.DragIcon_MouseDown;
                this.mainPanel.MouseUp += this.DragIcon_MouseUp;
            }
            else
                this.mainPanel.MouseDown += this.MainPanel_DoubleClick;

            this.iconImage = new CImageBox();

            this.imageContainer = new CUserPanel();
            this.imageContainer.HasShadow = true;
            this.imageContainer.Add(this.iconImage);
            this.statusPanel = new NUserPanel();
            this.status1ImageBox = new NImageBox();
            this.status2ImageBox = new NImageBox();
            this.statusPanel.Add(status1ImageBox);
            this.statusPanel.Add(status2ImageBox);
            // The status column lives inside the icon container, next to the icon.
            this.imageContainer.Add(this.statusPanel);
            // BuildArrow creates the triangle and adds both children to mainPanel; SetTheming
            // colours that triangle, so it has to run after BuildArrow.
            this.BuildArrow();
            this.SetTheming();
        }

        /// <summary>
        /// Doors load their component first, to tell an elevator cab door apart and pick its icon.
        /// Every other type uses the default icon for its component and sub-component.
        /// </summary>
        private async Task LoadIconImageAsync()
        {
            if (this.viewModel.MapItem.Component == ComponentType.Door)
            {
                await this.viewModel.InitializeComponentAsync(this.CancellationToken);
                var mapItemComponent = this.viewModel.MapItemComponent;
                this.iconImage.Image = MapControl.GetMainIconImage(this.viewModel.MapItem.Component,
                    this.viewModel.MapItem.SubComponent, mapItemComponent is DoorFieldModel door && door.ElevatorCab.GetValueOrDefault(), false);
            }
            else
            {
                this.iconImage.Image = MapControl.GetMainIconImage(this.viewModel.MapItem.Component,
                    this.viewModel.MapItem.SubComponent, false, false);
            }
        }

        /// <summary>
        /// Builds the runtime menu only outside edit mode. A null or empty menu is replaced by a
        /// single disabled "no options available" item, so the right-click always shows something.
        /// </summary>
        private void LoadContextMenu()
        {
            if (!editMode)
            {
                var content = contextMenus?.GetContextMenu(this.MapItem.Component, this.MapItem.SubComponent);
                if (content == null || !content.Any())
                {
                    content = new List<ContextMenuItemModelBase>();
                    content.Add(new ContextMenuItemModel()
                        { Text = SR.NoOptionsAvailable, Enabled = false });
                }

                contextMenu = new ContextMenuControl(content, false, true);
                contextMenu.Click += this.ContextMenu_Click;
            }
        }

        /// <summary>
        /// Turns the current state into at most two status icons plus a state-specific main icon,
        /// then adjusts the icon layout depending on whether any status icon is shown.
        /// </summary>
        public async Task RebuildStatusIconsAsync()
        {
            int statusIconCount = 0;
            var showStatusIcons = false;
            var slot2Used = false;
            var componentState = this.MapItemState;

            // Fills two slots; useSlot2 asks for the second one. Traced: a plain icon first takes
            // slot 1, and the next plain one takes slot 2. A slot-2 icon first takes slot 2, and
            // the next plain one takes slot 1. With both slots full, further icons are dropped.
            // Blank images use no slot.
            void AddIconWithState(object result, bool useSlot2)
            {
                if (result is NImage image)
                {
                    NImageBox imageBox = null;
                    if ((statusIconCount == 0 && !useSlot2) || (statusIconCount == 1 && slot2Used))
                        imageBox = this.status1ImageBox;
                    else if ((statusIconCount == 1 && !slot2Used) || (statusIconCount == 0 && useSlot2))
                        imageBox = this.status2ImageBox;


                    try
                    {
                        if (imageBox != null && !IsBlankImage(image))
                        {
                            imageBox.Image = image;
                            statusIconCount++;
                            showStatusIcons = true;
                            slot2Used |= useSlot2;
                        }
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                }
            }

            // Replaces the main icon only with a non-blank image; otherwise the current icon
            // stays.
            void SetIconImage(object result)
            {
                if (result is NImage image)
                {
                    var iconImageBox = this.iconImage;
                    try
                    {
                        if (iconImageBox != null && !IsBlankImage(image))
                        {
                            iconImageBox.Image = image;
                        }
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                }
            }


            switch (this.MapItem.Component)
            {
                case ComponentType.Door:
                    // Lock state goes to slot 1 and the reader-disabled state to slot 2. The main
                    // icon comes from the open state, using the elevator converter for cab doors.
                    if (componentState is DoorStateItemModel doorState)
                    {
                        var result = new DoorLockStateToSymbolConverter(true).ConvertTo(null, null, doorState.LockState,
                            null);
                        AddIconWithState(result, false);
                        result = new DoorReaderEnabledToSymbolConverter(true).ConvertTo(null, null,
                            doorState.ReaderDisable, null);
                        AddIconWithState(result, true);
                        await this.viewModel.InitializeComponentAsync(this.CancellationToken);
                        if (((DoorFieldModel)this.viewModel.MapItemComponent).ElevatorCab == true)
                        {
                            result = new ElevatorDoorOpenStateToSymbolConverter(doorState, true).ConvertTo(null, null,
                                doorState.OpenState, null);
                        }
                        else
                        {
                            result = new DoorOpenStateToSymbolConverter(doorState, true, true).ConvertTo(null, null,
                                doorState.OpenState,
                                null);
                        }

                        // The binary digits are reversed so that index 0 is the lowest bit. If bit
                        // 0 or bit 1 is set, the closed-normal door image wins. For example,
                        // Overlay 2 gives "01", so it wins; Overlay 4 gives "001", so it does not.
                        if (doorState.Overlay != null)
                        {
                            var binaryOverlay = Convert.ToString((int)doorState.Overlay.Value, 2).Reverse().ToArray();
                            if (binaryOverlay.ElementAtOrDefault(0) == '1' || binaryOverlay.ElementAtOrDefault(1) == '1')
                                result = CResources.Image_Devices_door_entry_close_normal_small_png;
                        }

                        SetIconImage(result);
                    }

                    break;
                case ComponentType.Relay:
                    // Both relay indicators ask for slot 1 by default, so the first non-blank one
                    // takes slot 1 and the second takes slot 2.
                    if (componentState is RelayStateItemModel relayState)
                    {
                        var result = new RelayStateToSymbolConverter(relayState, true).ConvertTo(null, null,
                            relayState.State, null);
                        AddIconWithState(result, false);
                        result = new RelayTemporaryStateToSymbolConverter(relayState, true).ConvertTo(null, null,
                            relayState.State, null);
                        AddIconWithState(result, false);
                        result = new RelayToSymbolConverter(true, true)
                            .ConvertTo(null, null, relayState.State, null);
                        SetIconImage(result);
                    }

                    break;
                case ComponentType.Input:
                    // Supervision goes to slot 1, supervision type to slot 2, and armed asks for
                    // slot 1. Armed is shown only if one of the first two was blank; for example,
                    // with no supervision icon, the type takes slot 2 and armed takes slot 1.
                    if (componentState is InputStateItemModel inputState)
                    {
                        var result = new InputSupervisionToSymbolConverter(inputState, true).ConvertTo(null, null,
                            inputState.State, null);
                        AddIconWithState(result, false);
                        result = new InputSupervisionTypeToSymbolConverter(inputState, true).ConvertTo(null, null,
                            inputState.State, null);
                        AddIconWithState(result, true);
                        result = new InputArmedToSymbolConverter(inputState, true).ConvertTo(null, null,
                            inputState.Armed, null);
                        AddIconWithState(result, false);
                        result = new InputToSymbolConverter(inputState, true).ConvertTo(null, null,
                            inputState.State, null);
                        SetIconImage(result);
                    }

                    break;
                case ComponentType.Panel:
                {
                    // Zone and partition view models provide the main and sub-status images. The
                    // trouble manager and other sub-components set nothing here, so the cleanup
                    // below empties both slots.
                    if (componentState is PanelComponentStateItemModel panelComponentState)
                    {
                        IntrusionGridViewItemViewModel viewModel = null;
                        switch (this.MapItem.SubComponent)
                        {
                            case SubComponentType.IntrusionZone:
                                viewModel = new ZoneGridViewItemViewModel(panelComponentState, true);
                                break;
                            case SubComponentType.IntrusionPartition:
                                viewModel = new PartitionGridViewItemViewModel(panelComponentState, true);
                                break;
                            case SubComponentType.IntrusionTroubleManager:
                                break;
                            default:
                                break;
                        }

                        if (viewModel != null)
                        {
                            SetIconImage(viewModel.StatusImage);
                            AddIconWithState(viewModel.SubStatusImage, false);
                        }
                    }
                }
                    break;


                default:
                    break;
            }

            // Empties the slots not filled in this pass, so an icon from an earlier state does not
            // linger. A count of 2 leaves both slots as set.
            switch (statusIconCount)
            {
                case 0:
                    status1ImageBox.Image = null;
                    status2ImageBox.Image = null;
                    break;

                case 1:
                    if (slot2Used) status1ImageBox.Image = null;
                    else status2ImageBox.Image = null;
                    break;
            }

            // When status icons show, the icon is left-aligned with 3 of left padding, leaving the
            // right side for the status column.
            if (this.iconImage != null)
            {
                if (showStatusIcons)
                {
                    this.iconImage.ImageMapping = new NFitAndAlignTextureMapping(ENHorizontalAlignment.Left,
                        ENVerticalAlignment.Center);
                    this.iconImage.Padding = new NMargins(3, 0, 0, 0);
                }
                else
                {
                    this.iconImage.ImageMapping = null;
                    this.iconImage.Padding = NMargins.Zero;
                }
            }
        }

        /// <summary>
        /// Creates the arrow panel and triangle the first time, adding imageContainer and then
        /// arrowPanel so they become children 0 and 1. On later calls it only detaches the
        /// triangle, which SetFx adds back to arrowPanel.
        /// </summary>
        private void BuildArrow()
        {
            if (this.arrowPanel == null)
            {
                this.arrowPanel = new NSingleVisiblePanel()
                {
                    HorizontalPlacement = ENHorizontalPlacement.Fit,
                    VerticalPlacement = ENVerticalPlacement.Fit
                };
            }

            if (this.triangleShape == null)
            {
                this.triangleShape = new CTriangleBox
                {
                    HorizontalPlacement = ENHorizontalPlacement.Fit,
                    VerticalPlacement = ENVerticalPlacement.Fit
                };
                this.mainPanel.Add(this.imageContainer);
                this.mainPanel.Add(this.arrowPanel);
            }
            else
            {
                this.triangleShape.RemoveFromParent();
            }

            this.triangleShape.TriangleHeightToWidthRatio = 1.8;

            // Orientation bands: 270 and up is Right, 180–269 is Down, 90–179 is Left, 0–89 is Up.
            // A negative value leaves the direction unchanged.
            if (this.viewModel.MapItem.Orientation >= 270)
            {
                this.triangleShape.TriangleDirection = CTriangle.Direction.Right;
            }
            else if (this.viewModel.MapItem.Orientation >= 180)
            {
                this.triangleShape.TriangleDirection = CTriangle.Direction.Down;
            }
            else if (this.viewModel.MapItem.Orientation >= 90)
            {
                this.triangleShape.TriangleDirection = CTriangle.Direction.Left;
            }
            else if (this.viewModel.MapItem.Orientation >= 0)
            {
                this.triangleShape.TriangleDirection = CTriangle.Direction.Up;
            }
        }

        /// <summary>
        /// Writes every size and position as a formula string, so the layout follows the live
        /// ratio. Widths are XSize ratio units, times 1.2 when status icons show; heights are YSize
        /// ratio units. The arrow side adds a 0.227 fraction plus a 3-unit line width.
        /// </summary>
        private void SetFx()
        {
            var arrowLineWidth = 3.0d;
            var xBoxValue = this.ratio + " * " + this.viewModel.MapItem.XSize.GetValueOrDefault().ToStringInvariant();
            if (this.hasStatusIcons)
            {
                xBoxValue = this.ratio + " * " + (this.viewModel.MapItem.XSize * 1.2).ToStringInvariant();
                this.imageContainer.SetFx(NBoxElement.WidthProperty, this.childRatio + " * " + (this.MapItem.XSize * 1.2).ToStringInvariant());
            }
            else
            {
                this.imageContainer.SetFx(NBoxElement.WidthProperty, this.childRatio + " * " + this.MapItem.XSize.GetValueOrDefault().ToStringInvariant());
            }

            var yBoxValue = this.ratio + " * " + this.viewModel.MapItem.YSize.GetValueOrDefault().ToStringInvariant();
            var arrowWidth = "0.227";
            this.imageContainer.SetFx(NBoxElement.HeightProperty, this.childRatio + " * " + this.MapItem.YSize.GetValueOrDefault().ToStringInvariant());


            this.mainPanel.SetFx(NBoxElement.XProperty, this.ratio + " * " + this.XPosition.GetValueOrDefault().ToStringInvariant());
            this.mainPanel.SetFx(NBoxElement.YProperty, this.ratio + " * " + this.YPosition.GetValueOrDefault().ToStringInvariant());

            this.imageContainer.SetFx(NBoxElement.XProperty, "0");
            this.imageContainer.SetFx(NBoxElement.YProperty, "0");
            // Arrow on the right. For XSize 10 without status icons, the panel width is 10 × 1.227
            // = 12.27 ratio units plus 3, and the arrow starts 3 units inside the container's
            // right edge.
            if (this.viewModel.MapItem.Orientation >= 270)
            {
                this.mainPanel.SetFx(NBoxElement.WidthProperty,
                    xBoxValue + " * (1 + " + arrowWidth + ") + " + arrowLineWidth.ToStringInvariant());
                this.mainPanel.SetFx(NBoxElement.HeightProperty, yBoxValue);
                this.arrowPanel.SetFx(NBoxElement.XProperty, "$Parent.0.Width - " + arrowLineWidth.ToStringInvariant());
                this.arrowPanel.SetFx(NBoxElement.YProperty, "0");
                this.arrowPanel.SetFx(NBoxElement.WidthProperty, "DesiredWidth");
                this.arrowPanel.SetFx(NBoxElement.HeightProperty, "$Parent.0.Height");
            }
            else if (this.viewModel.MapItem.Orientation >= 180)
            {
                // Arrow on top. The container is pushed down by the arrow panel's height, and the
                // panel's Y is raised by ratio × XSize × 0.227 so the icon keeps its map position.
                this.mainPanel.SetFx(NBoxElement.WidthProperty, xBoxValue);
                this.mainPanel.SetFx(NBoxElement.HeightProperty,
                    yBoxValue + " * (1 + " + arrowWidth + ") + " + arrowLineWidth.ToStringInvariant());
                this.arrowPanel.SetFx(NBoxElement.XProperty, "0");
                this.arrowPanel.SetFx(NBoxElement.YProperty, "$Parent.0.Y - Height + " + arrowLineWidth.ToStringInvariant());
                this.arrowPanel.SetFx(NBoxElement.WidthProperty, "$Parent.0.Width");
                this.arrowPanel.SetFx(NBoxElement.HeightProperty, "DesiredHeight");
                this.mainPanel.SetFx(NBoxElement.YProperty,
                    ratio + " * " + YPosition.GetValueOrDefault().ToStringInvariant() + " - (" + ratio + " * " + MapItem.XSize.GetValueOrDefault().ToStringInvariant() + " * " + arrowWidth + ")");
                this.imageContainer.SetFx(NBoxElement.YProperty, "$Parent.1.Height");
            }
            else if (this.viewModel.MapItem.Orientation >= 90)
            {
                // Arrow on the left. The container is pushed right by the arrow panel's width, and
                // the panel's X is moved left by ratio × XSize × 0.227 to compensate.
                this.mainPanel.SetFx(NBoxElement.WidthProperty,
                    xBoxValue + " * (1 + " + arrowWidth + ") + " + arrowLineWidth.ToStringInvariant());
                this.mainPanel.SetFx(NBoxElement.HeightProperty, yBoxValue);
                this.arrowPanel.SetFx(NBoxElement.XProperty, "$Parent.0.X - Width + " + arrowLineWidth.ToStringInvariant());
                this.arrowPanel.SetFx(NBoxElement.YProperty, "0");
                this.arrowPanel.SetFx(NBoxElement.WidthProperty, "DesiredWidth");
                this.arrowPanel.SetFx(NBoxElement.HeightProperty, "$Parent.0.Height");
                this.mainPanel.SetFx(NBoxElement.XProperty,
                    ratio + " * " + XPosition.GetValueOrDefault().ToStringInvariant() + " - (" + ratio + " * " + MapItem.XSize.GetValueOrDefault().ToStringInvariant() + " * " + arrowWidth + ")");
                this.imageContainer.SetFx(NBoxElement.XProperty, "$Parent.1.Width");
            }
            else if (this.viewModel.MapItem.Orientation >= 0)
            {
                // Arrow below. The arrow overlaps the container's bottom by the 3-unit line width,
                // and the panel's position needs no shift.
                this.mainPanel.SetFx(NBoxElement.WidthProperty, xBoxValue);
                this.mainPanel.SetFx(NBoxElement.HeightProperty,
                    yBoxValue + " * (1 + " + arrowWidth + ") + " + arrowLineWidth.ToStringInvariant());
                this.arrowPanel.SetFx(NBoxElement.XProperty, "0");
                this.arrowPanel.SetFx(NBoxElement.YProperty, "$Parent.0.Height - " + arrowLineWidth.ToStringInvariant());
                this.arrowPanel.SetFx(NBoxElement.WidthProperty, "$Parent.0.Width");
                this.arrowPanel.SetFx(NBoxElement.HeightProperty, "DesiredHeight");
            }


            // The icon spans the full width and 1/1.4 of the container's height, centred
            // vertically; a container 28 high gives an icon 20 high at Y 4.
            if (hasStatusIcons)
            {
                this.iconImage.SetFx(NBoxElement.WidthProperty, "$Parent.Width");
                this.iconImage.SetFx(NBoxElement.HeightProperty, "$Parent.Height / 1.4");
                this.iconImage.SetFx(NBoxElement.XProperty, "0");

                this.iconImage.SetFx(NBoxElement.YProperty, "($Parent.Height - Height) / 2");
            }
            else
            {
                this.iconImage.SetFx(NBoxElement.WidthProperty, "$Parent.Width");
                this.iconImage.SetFx(NBoxElement.HeightProperty, "$Parent.Height / 1.4");
                this.iconImage.SetFx(NBoxElement.XProperty, "0");
                this.iconImage.SetFx(NBoxElement.YProperty, "($Parent.Height - Height) / 2");
            }

            // The status column sits at the right edge, inset by the line width, and is Height/2.2
            // wide. Its slots are square, at 80% of the column width. Slot 1 sits at (H − 2h)/3
            // and slot 2 at twice that plus h, giving equal gaps: for H 30 and h 6, the slots are
            // at 6 and 18, with gaps of 6.
            this.statusPanel.SetFx(NBoxElement.XProperty,
                "$Parent.Width - Width - " + arrowLineWidth.ToStringInvariant());
            this.statusPanel.SetFx(NBoxElement.YProperty, "0");
            this.statusPanel.SetFx(NBoxElement.HeightProperty, "$Parent.Height");
            this.statusPanel.SetFx(NBoxElement.WidthProperty, "$Parent.Height / 2.2");
            this.status1ImageBox.SetFx(NBoxElement.XProperty, "($Parent.Width - Width) / 2");
            this.status1ImageBox.SetFx(NBoxElement.YProperty, "($Parent.Height - Height * 2) / 3");
            this.status1ImageBox.SetFx(NBoxElement.WidthProperty, "$Parent.Width * 0.8");
            this.status1ImageBox.SetFx(NBoxElement.HeightProperty, "Width");
            this.status2ImageBox.SetFx(NBoxElement.XProperty,
                "($Parent.Width - Width) / 2");
            this.status2ImageBox.SetFx(NBoxElement.YProperty,
                "$PrevSibling.Y * 2 + $PrevSibling.Height");
            this.status2ImageBox.SetFx(NBoxElement.WidthProperty, "$Parent.Width * 0.8");
            this.status2ImageBox.SetFx(NBoxElement.HeightProperty, "Width");
            // Sets the icon margins to 10% of the container's height.
            this.iconImage.SetFx(CImageBox.MarginsPerimeterProperty, "$Parent.Height * 0.10");
            // The triangle sits in arrowPanel inside mainPanel, so its height formula needs the
            // two-level ratio prefix.
            this.triangleShape.SetFx(CTriangleBox.TriangleHeightProperty,
                this.grandChildRatio + " * " + this.MapItem.XSize.GetValueOrDefault().ToStringInvariant() + " * " + arrowWidth);

            // Adds back the triangle that BuildArrow detached or created, so it appears exactly
            // once in arrowPanel.
            this.arrowPanel.Add(this.triangleShape);
        }

        /// <summary>
        /// The order matters: BuildArrow sets the direction and detaches the triangle, the status
        /// pass decides the icon alignment, and SetFx re-lays everything and adds the triangle
        /// back.
        /// </summary>
        private async Task RedrawIconAsync()
        {
            this.BuildArrow();
            await this.RebuildStatusIconsAsync();
            this.SetFx();
        }

        /// <summary>
        /// Gives the container a 2-wide border with radius 5 on black, and makes the arrow black.
        /// </summary>
        private void SetTheming()
        {
            this.imageContainer.Border = new NBorder();
            this.imageContainer.BorderThickness = new NMargins(2);
            this.imageContainer.Border.SetRadiuses(5);
            this.imageContainer.BackgroundFill = new NColorFill(NColor.Black);
            this.triangleShape.TriangleColor = NColor.Black;
        }

        /// <summary>
        /// Treats null images, and images at most 2 pixels wide (for example a 1×1 placeholder), as
        /// blank, so they neither fill a slot nor replace the main icon.
        /// </summary>
        private static bool IsBlankImage(NImage image)
        {
            return image == null || (image != null && image.Width <= 2);
        }
    }
}
