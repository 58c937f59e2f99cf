/*
 * Shows a map as a background image with component icons placed over it, and lets the user select,
 * drag in, remove and re-aim those icons. A map is loaded through the view model, then
 * RebuildMapAsync clears the panel, redraws the background, creates one MapItemControl per map
 * object, initializes them all and inserts their widgets above the background. The mapItems list,
 * the tracked model collection and the view model's SelectedMapItemId are shared by building,
 * selection, removal and state refresh. Outside edit mode a timer polls component states; each
 * poll stops the timer and restarts it only when the refresh ends.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Maps
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Timers;
    using Nevron.Nov;
    using Nevron.Nov.Dom;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.Layout;
    using Nevron.Nov.UI;
    using SmartService.Client.Business.Models;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;
    using Renvenor.Entrapass.Web.UI;
    using Renvenor.Entrapass.Web.UI.Controls;
    using Renvenor.Entrapass.Web.UI.Controls.FadeControl;
    using Renvenor.Entrapass.Web.UI.Converters;
    using Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus;
    using Renvenor.Entrapass.Web.UI.Mvvm;
    using Renvenor.Entrapass.Web.UI.Resources;
    using Renvenor.Entrapass.Web;

    public class MapControl : ControlBase
    {
        /// <summary>
        /// Owns the loaded map, its background bytes and the current selection; icon visuals bind
        /// to its SelectedMapItemId.
        /// </summary>
        private readonly MapControlViewModel mapControlViewModel;
        /// <summary>
        /// Holds the model of each icon built, and is handed to the view for tracking after each
        /// icon build; BuildNewIcon adds to it and RemoveMapItem removes from it.
        /// </summary>
        private readonly ObservableCollection<MapObjectModel> trackedMapObjectModel;
        /// <summary>
        /// Controls in build order; RefreshStatesAsync, RebuildIconsAsync and the drop handler all
        /// work from this list.
        /// </summary>
        private readonly IList<MapItemControl> mapItems;
        private readonly ContextMenus contextMenus;
        /// <summary>
        /// Set only by ChangeBackground; once true, BuildBackground uses the image field and sizes
        /// the map from it instead of the view model's background bytes.
        /// </summary>
        private bool isImageLoaded;
        private NImage image;
        private bool editMode;
        /// <summary>
        /// Left null in edit mode, so every ?. use of it becomes a no-op and no polling happens; it
        /// is not started here but by the finally block of RefreshStatesAsync.
        /// </summary>
        private Timer refreshStates;
        private NUserPanel mainPanel;
        private NImageBox backgroundImageBox;
        private CImageSecondaryButton exitFullScreenButton;
        private FadePanelControl fadePanelControl;

        public MapControl(ContextMenus contextMenus, bool editMode = false)
        {
            this.contextMenus = contextMenus;
            this.editMode = editMode;
            // Menus are reset once per control instance, before any icon is built with them.
            this.ResetContextMenus();
            if (!editMode)
            {
                this.refreshStates = new Timer
                {
                    Interval = ApplicationContext.Current.ServerSettings.ComponentStatesDelayBetweenCalls.TotalMilliseconds
                };
                // Elapsed is raised on a thread-pool thread, so each tick is queued to the UI
                // thread, where the map items and their icons are used.
                this.refreshStates.Elapsed += (s, args) => this.Dispatcher.InvokeAsync(() => this.RefreshStatesAsync_Elapsed(s, args));
            }
            this.mapControlViewModel = new MapControlViewModel();
            this.mapItems = new List<MapItemControl>();
            this.trackedMapObjectModel = new ObservableCollection<MapObjectModel>();
        }

        /// <summary>
        /// InitializeComponents must run before InitializeBindings, because the bindings target the
        /// exit button that it creates.
        /// </summary>
        public override void Created()
        {
            base.Created();
            if (this.View is MapBuilderView mapBuilderView)
            {
                mapBuilderView.ViewModelSiteChanged += this.MapBuilderViewModel_OnSiteChanged;
            }
            this.InitializeComponents();
            this.InitializeBindings();
        }

        public event EventHandler MapItemsCollectionChanged;

        public event EventHandler MapItemDoubleClick;

        public event EventHandler ExitFullScreenClick;

        /// <summary>
        /// Wraps the live list rather than copying it, so later adds and removes show through the
        /// returned collection.
        /// </summary>
        public IReadOnlyCollection<MapItemControl> MapItems => new ReadOnlyCollection<MapItemControl>(this.mapItems);

        public MapObjectModel MapItemDrop { get; set; }

        public MapItemControl SelectedMapItem { get; set; }

        public MapModel Map => this.mapControlViewModel.Map;

        public CommandResultModel BackgroundImage => this.mapControlViewModel.BackgroundImage;

        /// <summary>
        /// Screen pixels per map unit, from the drawn background height; e.g. a box 750 high over a
        /// map 600 high gives 1.25, and a missing map height counts as 1.
        /// </summary>
        public double Ratio => this.backgroundImageBox.Height / (this.mapControlViewModel.Map.Height ?? 1);

        public bool IsLoading { get; private set; }

        public bool NavigateToEditMap { get; set; }

        public bool ShowFullscreenExitButton
        {
            get => this.mapControlViewModel.ShowFullscreenExit;
            // The animation is cancelled and the panel collapsed first, so a second call restarts
            // the fade from the start instead of stacking on a running one; setting false leaves
            // it collapsed.
            set
            {
                this.mapControlViewModel.ShowFullscreenExit = value;
                this.fadePanelControl.CancelAnimation();
                this.fadePanelControl.MainPanelVisibility = ENVisibility.Collapsed;
                if (value)
                {
                    this.fadePanelControl.MainPanelVisibility = ENVisibility.Visible;
                    this.fadePanelControl.FadeOut(TimeSpan.FromSeconds(1.5), TimeSpan.FromSeconds(1), 255);
                }
            }
        }

        public MapControlViewModel ViewModel => this.mapControlViewModel;

        public override void Pause()
        {
            base.Pause();
            // Only stops polling; RefreshStatesAsync restarts the timer in its finally block, so
            // the next refresh resumes it.
            this.refreshStates?.Stop();
        }

        protected override void DisposeManagedResources()
        {
            this.refreshStates?.Stop();
            this.refreshStates?.Dispose();
            // Nulling the field lets a tick already queued to the dispatcher see null and skip its
            // refresh, and keeps the finally block of a refresh in flight from restarting a
            // disposed timer.
            this.refreshStates = null;
            base.DisposeManagedResources();
        }

        /// <summary>
        /// Runs on the UI thread via the dispatcher queue set up in the constructor; async void
        /// because it is an event-style callback.
        /// </summary>
        private async void RefreshStatesAsync_Elapsed(object sender, ElapsedEventArgs e)
        {
            if(this.refreshStates != null)
            {
                await this.RefreshStatesAsync();
            }
        }

        /// <summary>
        /// Used after a double click or an executed command so changed states show after 500 ms
        /// instead of waiting for the next timer tick; a cancelled token ends it silently.
        /// </summary>
        private async Task FasterRefreshStatesAsync()
        {
            try
            {
                await Task.Delay(500, this.CancellationToken);
                await this.RefreshStatesAsync();
            }
            catch (OperationCanceledException)
            {
                // NOP
            }
        }

        private async Task RefreshStatesAsync()
        {
            // Stopping first keeps timer ticks from starting a second refresh while this one is
            // still awaiting the server.
            this.refreshStates?.Stop();
            try
            {
                // States are requested in one call for the components of every icon, then each
                // icon redraws its status icons from the loaded states.
                await this.mapControlViewModel.LoadComponentStates(this.CancellationToken, MapItems.SelectMany(item => item.AssociatedComponents));
                var tasks = new List<Task>();
                MapItems?.ForEach(item => tasks.Add(item?.RebuildStatusIconsAsync()));
                // Only the selected icon gets its context menu refreshed; the break stops at the
                // first control whose model id matches.
                foreach (var item in this.MapItems)
                {
                    if (item.MapItem.Id == this.mapControlViewModel.SelectedMapItemId)
                    {
                        tasks.Add(item.RefreshContextMenuAsync());
                        break;
                    }
                }
                await Task.WhenAll(tasks);
            }
            catch (OperationCanceledException)
            {
                // NOP
            }
            finally
            {
                // Restarts polling whether the refresh succeeded, was cancelled or threw, as long
                // as the timer still exists.
                this.refreshStates?.Start();
            }
        }

        /// <summary>
        /// Passing false to RebuildMapAsync keeps the current icons and their positions, and true
        /// clamps them into the new image's bounds, since BuildBackground resizes the map to the
        /// image first.
        /// </summary>
        public async void ChangeBackground(NImage image)
        {
            this.isImageLoaded = true;
            this.image = image;
            await this.RebuildMapAsync(false, true);
        }

        public void InitializeBindings()
        {
            this.Binding(this.mapControlViewModel, model => model.ShowFullscreenExit)
                .On(this.exitFullScreenButton, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            this.Command(() =>
            {
                this.ExitFullScreenClick?.Invoke(this, null);
                this.mapControlViewModel.ShowFullscreenExit = false;
            })
                .ClickOn(this.exitFullScreenButton);
        }

        /// <summary>
        /// Each binding is one-way and is re-evaluated whenever SelectedMapItemId changes; each
        /// converter is built around this control's model, so every icon derives its own border,
        /// fill and triangle colour from the same selection value.
        /// </summary>
        private void InitializeMapItemBindings(MapItemControl control)
        {
            this.Binding(this.mapControlViewModel, m => m.SelectedMapItemId)
                .On(control.Triangle, w => w.PerimeterBorderThickness)
                .Converter(new MapItemToPerimeterBorderThicknessConverter(control.MapItem))
                .OneWay();

            this.Binding(this.mapControlViewModel, m => m.SelectedMapItemId)
                .On(control.ImageContainer, w => w.BorderThickness)
                .Converter(new MapItemToBorderThicknessConverter(control.MapItem))
                .OneWay();

            this.Binding(this.mapControlViewModel, m => m.SelectedMapItemId)
                .On(control.ImageContainer.Border, w => w.Fill)
                .Converter(new MapItemToNFillConverter(control.MapItem))
                .OneWay();

            this.Binding(this.mapControlViewModel, m => m.SelectedMapItemId)
                .On(control.Triangle, w => w.TriangleBorderColor)
                .Converter(new MapItemToNColorConverter(control.MapItem))
                .OneWay();
        }

        /// <summary>
        /// Builds from an already loaded map and background without fetching anything and without
        /// starting state polling.
        /// </summary>
        public async Task InitializeAsync(MapModel map, CommandResultModel backgroundImage)
        {
            this.mapControlViewModel.LoadMap(map, backgroundImage);
            await this.RebuildMapAsync(true);
        }

        public async Task InitializeAsync(int mapId)
        {
            // must deselect SelectedMapItemId so refreshStates after RebuildMapAsync don't try to add redundant triangleBorders
            this.mapControlViewModel.SelectedMapItemId = 0;
            this.mapControlViewModel.SelectedMapId = mapId;
            // IsLoading is true only while the map itself is fetched, not while icons are built.
            this.IsLoading = true;
            await this.mapControlViewModel.LoadMapAsync(this.CancellationToken);
            this.IsLoading = false;
            await this.RebuildMapAsync();
            // The first refresh here is what starts the polling timer outside edit mode.
            if (!this.editMode)
            {
                await this.RefreshStatesAsync();
            }
            if (this.NavigateToEditMap)
            {
                // One-shot flag: cleared before pushing so a later load of the same control does
                // not open the builder again.
                this.NavigateToEditMap = false; // reset
                this.View.Navigation.PushView(() => new MapBuilderView(this.Map));
            }
        }

        public async Task LoadMapDblClickDefinitionsAsync()
        {
            await this.mapControlViewModel.LoadMapDblClickDefinitionsAsync(this.CancellationToken);
        }

        private void ResetContextMenus()
        {
            this.contextMenus?.ResetMenus();
        }

        /// <summary>
        /// The panel is reset first, which drops every icon widget; selection is cleared so no icon
        /// keeps selected visuals after the rebuild.
        /// </summary>
        private async Task RebuildMapAsync(bool useIconsFromSource = true, bool moveIconsWithinVisibleArea = false)
        {
            this.InitializeMapControlMainPanel();
            this.mapControlViewModel.SelectedMapItemId = 0;
            // true builds icons from the map's stored graphic objects, and only if a map is
            // loaded; false rebuilds from the models of the current controls, keeping unsaved
            // edits.
            if (useIconsFromSource)
            {
                if (this.mapControlViewModel.Map != null)
                {
                    this.BuildBackground();
                    await this.BuildIconsAsync();
                }
            }
            else
            {
                this.BuildBackground();
                await this.RebuildIconsAsync(moveIconsWithinVisibleArea);
            }
        }

        private async Task RebuildIconsAsync(bool moveIconsWithinVisibleArea = false)
        {
            if (moveIconsWithinVisibleArea)
            {
                // Example: map width 800, icon size 40, X position 790 gives 790 > 760, so X
                // becomes 760; a null map width or height makes the comparison false and leaves
                // that coordinate alone.
                this.MapItems.ForEach(item =>
                {
                    // There can be icons which are positioned outside of the visible area after new background is added, shift them to the visible area
                    if (item.MapItem.XPosition > this.Map.Width - item.MapItem.XSize)
                    {
                        item.MapItem.XPosition = this.Map.Width - item.MapItem.XSize;
                    }

                    if (item.MapItem.YPosition > this.Map.Height - item.MapItem.YSize)
                    {
                        item.MapItem.YPosition = this.Map.Height - item.MapItem.YSize;
                    }
                });
            }
            // The models are copied into a new list before BuildIconsAsync clears mapItems,
            // otherwise the list being rebuilt would be emptied first.
            var currentMapItems = this.MapItems.Select(item => item.MapItem).ToList();
            await this.BuildIconsAsync(currentMapItems);
        }

        private async Task BuildIconsAsync()
        {
            await this.BuildIconsAsync(this.mapControlViewModel.Map.GraphicObjects);
        }

        /// <summary>
        /// Every icon is resized to the current map before its control is built; controls are
        /// created and registered synchronously, then all are initialized concurrently and only
        /// afterwards bound and inserted into the panel.
        /// </summary>
        private async Task BuildIconsAsync(ICollection<MapObjectModel> icons)
        {
            // Only the control list is cleared here; trackedMapObjectModel is not.
            this.mapItems.Clear();
            foreach (var icon in icons)
            {
                this.UpdateSize(icon);
                this.BuildNewIcon(icon);
            }

            try
            {
                var tasks = new List<Task>();
                MapItems?.ForEach(item => tasks.Add(item.InitializeAsync()));
                await Task.WhenAll(tasks);
                MapItems?.ForEach(item =>
                {
                    this.InitializeMapItemBindings(item);
                    // Widgets are inserted after Task.WhenAll, so no icon appears on the map until
                    // every icon has initialized.
                    this.AddWidgetOnTopOfBackground(item);
                });
            }
            catch (OperationCanceledException) {}
            (this.View as ViewBase)?.StartTrackingCollection(this.trackedMapObjectModel);
            this.MapItemsCollectionChanged?.Invoke(this, null);
        }

        /// <summary>
        /// Wired to each icon's SelectionChanged; setting SelectedMapItemId re-runs the bindings of
        /// every icon, and a null orientation is stored as 0.
        /// </summary>
        public void Selection_Changed(object sender, EventArgs e)
        {
            if(sender is MapItemControl mapItemControl)
            {
                this.SelectedMapItem = mapItemControl;
                this.mapControlViewModel.SelectedMapItemId = mapItemControl.MapItem.Id;
                this.mapControlViewModel.SelectedMapOrientation = mapItemControl.MapItem.Orientation ?? 0;
            }
        }

        public async Task ChangeArrowDirectionAsync(int orientation)
        {
            // Throws if no icon has been selected, since SelectedMapItem is then null.
            await this.SelectedMapItem.ChangeArrowDirectionAsync(orientation);
        }

        /// <summary>
        /// Clears the selection before removing the control, so bindings stop showing it as
        /// selected.
        /// </summary>
        public void RemoveMapItem(object sender, EventArgs args)
        {
            if(sender is MapItemControl mapItemControl)
            {
                this.mapControlViewModel.SelectedMapItemId = 0;
                this.mapControlViewModel.SelectedMapOrientation = null;
                this.mapItems.Remove(mapItemControl);
                this.trackedMapObjectModel.Remove(mapItemControl.MapItem);
                this.SelectedMapItem = null;
                this.MapItemsCollectionChanged?.Invoke(this, null);
            }
        }

        /// <summary>
        /// Every icon gets the same square size, derived only from the map: e.g. a 1000 by 500 map
        /// gives 500000 / 500 = 1000, and sqrt(1000) = 31.6 truncates to 31; a missing dimension
        /// counts as 1.
        /// </summary>
        public void UpdateSize(MapObjectModel item)
        {
            var area = (this.mapControlViewModel.Map.Width ?? 1) * (this.mapControlViewModel.Map.Height ?? 1) / 500.0;
            item.YSize = (int)Math.Sqrt(area);
            item.XSize = item.YSize; // Square shape
        }

        /// <summary>
        /// Ctrl/Command asks for a copy and Alt for a link, each only if the source allows it;
        /// otherwise any allowed move is used, else the drop is refused.
        /// </summary>
        private void OnDragOverItemTarget(NDragActionEventArgs args)
        {
            if (NKeyboard.DefaultCommandPressed && ((args.AllowedEffect & ENDragDropEffects.Copy) == ENDragDropEffects.Copy))
            {
                args.Effect = ENDragDropEffects.Copy;
            }
            else if (NKeyboard.AltPressed && ((args.AllowedEffect & ENDragDropEffects.Link) == ENDragDropEffects.Link))
            {
                args.Effect = ENDragDropEffects.Link;
            }
            else if ((args.AllowedEffect & ENDragDropEffects.Move) != 0)
            {
                args.Effect = ENDragDropEffects.Move;
            }
            else
            {
                args.Effect = ENDragDropEffects.None;
            }
        }

        private async void MainPanel_DragDrop(NDragActionEventArgs arg)
        {
            // Drops that did not start from a palette item, with MapItemDrop unset, are ignored.
            if (this.MapItemDrop == null)
            {
                return;
            }

            // A deep clone is placed so the dragged template can be dropped again without sharing
            // one model.
            var mapObjectModel = this.MapItemDrop.DeepClone();
            var xPosition = arg.CurrentTargetPosition.X;
            var yPosition = arg.CurrentTargetPosition.Y;
            this.UpdateSize(mapObjectModel);
            // The drop point is in screen pixels: half the scaled width is subtracted on X, and
            // the full scaled height plus 0.227 of it on Y, before dividing by Ratio into map
            // units. Example: Ratio 0.5, size 31, drop at (100, 200) gives X 100 - 7.75 = 92.25,
            // so 184, and Y 200 - 15.5 - 3.52 = 180.98, so 361.
            xPosition = xPosition - (mapObjectModel.XSize.GetValueOrDefault(1) * this.Ratio / 2);
            yPosition = yPosition - (mapObjectModel.YSize.GetValueOrDefault(1) * this.Ratio);
            yPosition = yPosition - (mapObjectModel.YSize.GetValueOrDefault(1) * this.Ratio * 0.227);
            mapObjectModel.XPosition = (int)(xPosition / this.Ratio);
            mapObjectModel.YPosition = (int)(yPosition / this.Ratio);
            // Built selected, and the collection event fires before initialization so listeners
            // see the new item immediately.
            var control = this.BuildNewIcon(mapObjectModel, true);
            this.MapItemsCollectionChanged?.Invoke(this, null);
            try
            {
                await control.InitializeAsync();
                this.InitializeMapItemBindings(control);
                this.AddWidgetOnTopOfBackground(control);
            }
            catch (OperationCanceledException)
            {
                // NOP
            }

            // Cleared after placement so a later drop without a new palette drag is ignored.
            this.MapItemDrop = null;
        }

        public override NWidget GetWidget()
        {
            return this.mainPanel;
        }

        /// <summary>
        /// darkVersion picks the normal image and otherwise the inverse one; unmatched types keep
        /// the unsupported image, a door uses the elevator image when isElevator is true, and
        /// OutPut is resolved by the sub-component switch below.
        /// </summary>
        public static NImage GetMainIconImage(ComponentType component, SubComponentType subComponent, bool isElevator, bool darkVersion = false)
        {
            var isComponentSubType = false;
            var mainIconImage = darkVersion ? CResources.Image_Various_unsupported_normal_png : CResources.Image_Various_unsupported_inverse_png;
            switch (component)
            {
                case ComponentType.Door:
                    mainIconImage = isElevator ? (darkVersion ? CResources.Image_Devices_elevator_close_normal_small_png : CResources.Image_Devices_elevator_close_inverse_small_png) : (darkVersion ? CResources.Image_Devices_door_entry_close_normal_small_png : CResources.Image_Devices_door_entry_close_inverse_small_png);
                    break;
                case ComponentType.Relay:
                    mainIconImage = darkVersion ? CResources.Image_Devices_relay_normal_small_png : CResources.Image_Devices_relay_inverse_small_png;
                    break;
                case ComponentType.Input:
                    mainIconImage = darkVersion ? CResources.Image_Devices_input_normal_small_png : CResources.Image_Devices_input_inverse_small_png;
                    break;
                case ComponentType.Map:
                    mainIconImage = darkVersion ? CResources.Image_Various_map_normal_small_png : CResources.Image_Various_map_inverse_small_png;
                    break;
                case ComponentType.Camera:
                    mainIconImage = darkVersion ? CResources.Image_Various_camera_normal_small_png : CResources.Image_Various_camera_inverse_small_png;
                    break;
                case ComponentType.VideoServer:
                    mainIconImage = darkVersion ? CResources.Image_Devices_video_server_normal_small_png : CResources.Image_Devices_video_server_inverse_small_png;
                    break;
                case ComponentType.View:
                    mainIconImage = darkVersion ? CResources.Image_Menu_video_normal_png : CResources.Image_Menu_video_inverse_png;
                    break;
                case ComponentType.Controller:
                    mainIconImage = darkVersion ? CResources.Image_Devices_controller_normal_small_png : CResources.Image_Devices_controller_inverse_small_png;
                    break;
                case ComponentType.Connection:
                    mainIconImage = darkVersion ? CResources.Image_Devices_connection_normal_small_png : CResources.Image_Devices_connection_inverse_small_png;
                    break;
                case ComponentType.Site:
                    mainIconImage = darkVersion ? CResources.Image_Devices_site_normal_small_png : CResources.Image_Devices_site_inverse_small_png;
                    break;
                case ComponentType.Gateway:
                    mainIconImage = darkVersion ? CResources.Image_Devices_gateway_normal_small_png : CResources.Image_Devices_gateway_inverse_small_png;
                    break;
                case ComponentType.IntrusionPanel:
                    mainIconImage = darkVersion ? CResources.Image_Devices_intrusion_panel_normal_small_png : CResources.Image_Devices_intrusion_panel_inverse_small_png;
                    break;
                case ComponentType.OutPut:
                    isComponentSubType = true;
                    break;
                default:
                    break;
            }

            // An OutPut whose sub-component is not matched keeps the unsupported image.
            if (isComponentSubType)
            {
                switch (subComponent)
                {
                    case SubComponentType.VirtualKeyPad:
                        mainIconImage = darkVersion ? CResources.Image_Devices_virtual_keypad_normal_small_png : CResources.Image_Devices_virtual_keypad_inverse_small_png;
                        break;
                    case SubComponentType.Partition:
                        mainIconImage = darkVersion ? CResources.Image_Devices_partition_normal_small_png : CResources.Image_Devices_partition_inverse_small_png;
                        break;
                    case SubComponentType.Zone:
                        mainIconImage = darkVersion ? CResources.Image_Devices_zone_normal_small_png : CResources.Image_Devices_zone_inverse_small_png;
                        break;
                    default:
                        break;
                }
            }

            return mainIconImage;
        }

        /// <summary>
        /// Same type mapping as GetMainIconImage, returning a localized label; unmatched types, and
        /// OutPut with an unmatched sub-component, return an empty string.
        /// </summary>
        public static string GetComponentNameWithColon(ComponentType component, SubComponentType subComponent)
        {
            var isComponentSubType = false;
            var componentNameWithColon = string.Empty;
            switch (component)
            {
                case ComponentType.Door:
                    componentNameWithColon = SR.DoorColon;
                    break;
                case ComponentType.Relay:
                    componentNameWithColon = SR.RelayColon;
                    break;
                case ComponentType.Input:
                    componentNameWithColon = SR.InputColon;
                    break;
                case ComponentType.Map:
                    componentNameWithColon = SR.MapColon;
                    break;
                case ComponentType.Camera:
                    componentNameWithColon = SR.CameraColon;
                    break;
                case ComponentType.VideoServer:
                    componentNameWithColon = SR.VideoServerColon;
                    break;
                case ComponentType.View:
                    componentNameWithColon = SR.ViewColon;
                    break;
                case ComponentType.Controller:
                    componentNameWithColon = SR.ControllerColon;
                    break;
                case ComponentType.Connection:
                    componentNameWithColon = SR.ConnectionColon;
                    break;
                case ComponentType.Site:
                    componentNameWithColon = SR.SiteColon;
                    break;
                case ComponentType.Gateway:
                    componentNameWithColon = SR.GatewayColon;
                    break;
                case ComponentType.IntrusionPanel:
                    componentNameWithColon = SR.PanelColon;
                    break;
                case ComponentType.OutPut:
                    isComponentSubType = true;
                    break;
                default:
                    break;
            }

            if (isComponentSubType)
            {
                switch (subComponent)
                {
                    case SubComponentType.VirtualKeyPad:
                        componentNameWithColon = SR.VirtualKeypadColon;
                        break;
                    case SubComponentType.Partition:
                        componentNameWithColon = SR.PartitionColon;
                        break;
                    case SubComponentType.Zone:
                        componentNameWithColon = SR.ZoneColon;
                        break;
                    default:
                        break;
                }
            }

            return componentNameWithColon;
        }

        /// <summary>
        /// Forwards the builder view's site change as a collection change, keeping the original
        /// sender and arguments.
        /// </summary>
        private void MapBuilderViewModel_OnSiteChanged(object sender, EventArgs e)
        {
            this.MapItemsCollectionChanged?.Invoke(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponents()
        {
            this.mainPanel = new NUserPanel
            {
                VerticalPlacement = ENVerticalPlacement.Fill,
                HorizontalPlacement = ENHorizontalPlacement.Fill,
            };
            this.mainPanel.DragOver += this.OnDragOverItemTarget;
            this.mainPanel.DragDrop += this.MainPanel_DragDrop;

            this.backgroundImageBox = new NImageBox
            {
            };

            this.fadePanelControl = this.CreateControl(() => new FadePanelControl(SR.FullscreenExit));
            // Centres the fade panel horizontally and places its centre at 75% of half the parent
            // height.
            this.fadePanelControl.GetWidget().SetFx("X", "($Parent.Width / 2) - (Width / 2)");
            this.fadePanelControl.GetWidget().SetFx("Y", "($Parent.Height / 2) * 0.75 - (Height / 2)");

            // Starts collapsed; its visibility then follows ShowFullscreenExit through the binding
            // set up in InitializeBindings.
            this.exitFullScreenButton = new CImageSecondaryButton(CResources.Image_Various_minimize_normal_small_png)
            {
                InverseImage = CResources.Image_Various_minimize_inverse_png,
                Visibility = ENVisibility.Collapsed,
                X = 10,
                Y = 10,
                Width = 32,
                Height = 32,
                Padding = NMargins.Zero,
                Margins = NMargins.Zero,
            };

            this.IsBusyBeforeChild = this.exitFullScreenButton;
            // Fills the panel with its fixed children so it has content before any map is loaded.
            this.InitializeMapControlMainPanel();
        }

        private void BuildBackground()
        {
            var map = this.mapControlViewModel.Map;
            // A background from ChangeBackground wins and redefines the map size from the image,
            // rounded, or 800 by 600 if the image is null; otherwise the stored bytes are decoded,
            // and with neither the box shows no image.
            if (this.isImageLoaded)
            {
                this.backgroundImageBox.Image = this.image;
                map.Width = (int)Math.Round(this.image?.Width ?? 800);
                map.Height = (int)Math.Round(this.image?.Height ?? 600);
            }
            else if (this.mapControlViewModel.BackgroundImage != null)
            {
                var imageData = new NImageData(this.mapControlViewModel.BackgroundImage.ImageBuffer);
                this.backgroundImageBox.Image = new NImage(imageData.Decode());
            }else
                this.backgroundImageBox.Image = null;

            this.backgroundImageBox.X = 0;
            this.backgroundImageBox.Y = 0;

            // nCondition is the height that keeps the map's aspect at full parent width;
            // wCondition is the width that keeps it at full parent height.
            string nCondition = $"$Parent.Width / {map.Width ?? 1}" + $" * {map.Height ?? 1}";
            string wCondition = $"$Parent.Height / {map.Height ?? 1}" + $" * {map.Width ?? 1}";

            // Fits the map into the parent from the top left. Example: map 800 by 600 in a 1000 by
            // 900 parent gives 750, not above 900, so 1000 by 750; in a 1000 by 600 parent 750
            // exceeds 600, so height 600 and width 600 / 600 * 800 = 800.
            this.backgroundImageBox.SetFx("Height", $"IF({nCondition} > $Parent.Height, $Parent.Height, {nCondition})");
            this.backgroundImageBox.SetFx("Width", $"IF({nCondition} > $Parent.Height, {wCondition}, $Parent.Width)");
            this.backgroundImageBox.ImageMapping = new NFitAndAlignTextureMapping(ENHorizontalAlignment.Left, ENVerticalAlignment.Top);
        }

        private MapItemControl BuildNewIcon(MapObjectModel mapObjectModel, bool selectThis = false)
        {
            var map = this.mapControlViewModel.Map;
            // The doubled braces leave a literal {0} before each $Parent, so after Format the
            // ratio reads IF({0}$Parent.Width / W * H > {0}$Parent.Height, {0}$Parent.Height / H,
            // {0}$Parent.Width / W), the same scale as Ratio with {0} slots still open for
            // MapItemControl.
            string mainTCondition = $"{{0}}$Parent.Width / {map.Width ?? 1} * {map.Height ?? 1}";
            string ratio = string.Format("IF({0} > {{0}}$Parent.Height, {{0}}$Parent.Height / {1}, {{0}}$Parent.Width / {2})", mainTCondition, this.mapControlViewModel.Map.Height ?? 1, this.mapControlViewModel.Map.Width ?? 1);
            var control = this.CreateControl(() => new MapItemControl(this.contextMenus, mapObjectModel, ratio, this.mapControlViewModel, this.editMode, () => this.Ratio));
            control.SelectionChanged += this.Selection_Changed;
            control.RemoveItem += this.RemoveMapItem;
            // This adds the delegate MapItemDoubleClick holds at this moment, so handlers
            // subscribed to MapItemDoubleClick after an icon is built do not reach that icon.
            control.DoubleClick += this.MapItemDoubleClick;
            control.DoubleClick += async (o, e) =>
            {
                await this.FasterRefreshStatesAsync();
            };
            control.OrientationChange += (o, e) => this.mapControlViewModel.SelectedMapOrientation = control.MapItem?.Orientation ?? 0;
            control.CommandExecuted += async (o, e) => 
            {
                await this.FasterRefreshStatesAsync();
            };

            if (selectThis)
            {
                // Selecting before the control is added to the lists means SelectedMapItemId
                // already matches when its bindings are created.
                this.Selection_Changed(control, null);
            }
            // The control is registered but not initialized or placed on the panel; callers must
            // await InitializeAsync, bind it and insert the widget.
            this.mapItems.Add(control);
            this.trackedMapObjectModel.Add(mapObjectModel);

            return control;
        }

        /// <summary>
        /// Inserts before the loader if present, else before the exit button, else at the end.
        /// Example: children background, loader, exit, fade give index 1; the next icon goes at the
        /// loader's new index 2, so icons keep insert order and stay ahead of the loader and
        /// overlays.
        /// </summary>
        private void AddWidgetOnTopOfBackground(NWidget widget)
        {
            var loaderIndex = this.LoaderControl?.GetWidget() is { } loaderWidget ?
                this.mainPanel?.IndexOfChild(loaderWidget) : -1;
            var index = loaderIndex >= 0 ?
                loaderIndex :
                this.GetExitButtonIndex() >= 0 ?
                    this.GetExitButtonIndex() :
                    this.mainPanel?.Count;
            // A null mainPanel leaves the index null, so it falls back to 0.
            this.mainPanel?.Insert(index.GetValueOrDefault(), widget);
        }

        private void InitializeMapControlMainPanel()
        {
            // Clearing removes every icon widget too, so callers must rebuild icons after this.
            this.mainPanel.Clear();
            this.mainPanel.Add(this.backgroundImageBox);
            if (this.LoaderControl != null)
            {
                this.mainPanel.Add(this.LoaderControl);
            }

            this.mainPanel.Add(this.exitFullScreenButton);
            this.mainPanel.Add(this.fadePanelControl);
        }

        private int? GetExitButtonIndex()
        {
            // Returns -1 when there is no button, and null when the main panel is null.
            return this.exitFullScreenButton is { } button ?
                this.mainPanel?.IndexOfChild(button) :
                -1;
        }
    }
}
