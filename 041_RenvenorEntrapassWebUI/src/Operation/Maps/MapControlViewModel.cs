/*
 * Holds the state a map view binds to: the map model, its background image, double-click
 * definitions, the current selection, and live component states split by component type.
 * LoadMapAsync or LoadMap fills in the map. LoadComponentStates then collects the map's stateful
 * graphic objects plus any extra components, fetches their states, and assigns ComponentStates,
 * whose setter rebuilds one read-only dictionary per type. The private isLoading flag is shared by
 * both async loaders, so a state refresh is skipped while either loader is running. A loaded map
 * with no positive size falls back to 800 by 600.
 */
using System;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Nevron.Nov.Presentation;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;

namespace Renvenor.Entrapass.Web.UI.Operation.Maps {
    public class MapControlViewModel: ViewModelBase {
        private MapModel map;
        /// <summary>
        /// Plain bool guard, set by LoadMapAsync and LoadComponentStates and checked only by
        /// LoadComponentStates; each loader clears it in a finally block, so a failed load does not
        /// leave refreshes blocked.
        /// </summary>
        private bool isLoading;

        public MapControlViewModel() {
            this.IsMapItemSelected = false;
        }

        /// <summary>
        /// On first read, or after a null was assigned, the getter creates an 800 by 600 white
        /// default map with an empty GraphicObjects list, so LoadComponentStates can enumerate it
        /// before any map is loaded.
        /// </summary>
        public MapModel Map {
            get {
                return this.map ??
                    ( this.map = new MapModel() {
                        BackgroundColor = 0xFFFFFF,
                        DrawIconsTransparently = true,
                        FitRatio = false,
                        FkLiveView = 0,
                        FrameColor = 0x000000,
                        Left = 0,
                        Top = 0,
                        UseFrame = false,
                        ZoomFactor = 100,
                        Width = 800,
                        Height = 600,
                        GraphicObjects = new List<MapObjectModel>(),
                    } );
            }
            set { this.map = value; }
        }

        public CommandResultModel BackgroundImage { get; set; }

        public IEnumerable<MapDblClickDefinitionModel> MapDblClickDefinitionModel { get; set; }

        /// <summary>
        /// The setter dereferences value, so assigning null throws. Entries are routed by their
        /// key's Component type; SmartInput entries go to ControllerStates, and any type not listed
        /// here is left out of every dictionary.
        /// </summary>
        public ComponentStateModel<IComponent, ComponentStateItemModel> ComponentStates {
            get => this.GetProperty<ComponentStateModel<IComponent, ComponentStateItemModel>>();
            set
            {
                this.SetProperty(value);
                this.DoorStates = this.ToDictionary<IComponent, DoorStateItemModel>(value.ComponentStates.Where(cs => cs.Key.Component == ComponentType.Door));
                this.RelayStates = this.ToDictionary<IComponent, RelayStateItemModel>(value.ComponentStates.Where(cs => cs.Key.Component == ComponentType.Relay));
                this.InputStates = this.ToDictionary<IComponent, InputStateItemModel>(value.ComponentStates.Where(cs => cs.Key.Component == ComponentType.Input));
                this.AreaStates = this.ToDictionary<IComponent, AreaStateItemModel>(value.ComponentStates.Where(cs => cs.Key.Component == ComponentType.Area));
                this.ControllerStates = this.ToDictionary<IComponent, ControllerStateItemModel>(value.ComponentStates.Where(cs => cs.Key.Component == ComponentType.SmartInput));
                this.GuardTourStates = this.ToDictionary<IComponent, GuardTourStateItemModel>(value.ComponentStates.Where(cs => cs.Key.Component == ComponentType.GuardTour));
                this.PanelStates = this.ToDictionary<IComponent, PanelStateItemModel>(value.ComponentStates.Where(cs => cs.Key.Component == ComponentType.Panel));
                this.PanelComponentStates = this.ToDictionary<IComponent, PanelComponentStateItemModel>(value.ComponentStates.Where(cs => cs.Key.Component == ComponentType.PanelComponent));
                this.ConnectionStates = this.ToDictionary<IComponent, ConnectionStateItemModel>(value.ComponentStates.Where(cs => cs.Key.Component == ComponentType.Connection));
                this.OutputStates = this.ToDictionary<IComponent, OutputStateItemModel>(value.ComponentStates.Where(cs => cs.Key.Component == ComponentType.Output));
            }
        }

        /// <summary>
        /// These dictionaries stay null until ComponentStates is first assigned, and each
        /// assignment replaces them all at once.
        /// </summary>
        public IReadOnlyDictionary<IComponent, DoorStateItemModel> DoorStates { get; set; }
        public IReadOnlyDictionary<IComponent, RelayStateItemModel> RelayStates { get; set; }
        public IReadOnlyDictionary<IComponent, InputStateItemModel> InputStates { get; set; }
        public IReadOnlyDictionary<IComponent, AreaStateItemModel> AreaStates { get; set; }
        public IReadOnlyDictionary<IComponent, ControllerStateItemModel> ControllerStates { get; set; }
        public IReadOnlyDictionary<IComponent, GuardTourStateItemModel> GuardTourStates { get; set; }
        public IReadOnlyDictionary<IComponent, PanelStateItemModel> PanelStates { get; set; }
        public IReadOnlyDictionary<IComponent, PanelComponentStateItemModel> PanelComponentStates { get; set; }
        public IReadOnlyDictionary<IComponent, ConnectionStateItemModel> ConnectionStates { get; set; }
        public IReadOnlyDictionary<IComponent, OutputStateItemModel> OutputStates { get; set; }

        public bool ShowFullscreenExit {
            get => this.GetProperty<bool>();
            set => this.SetProperty(value);
        }
        public int SelectedMapId {
            get => this.GetProperty<int>();
            set => this.SetProperty(value);
        }
        /// <summary>
        /// A positive id marks an item as selected, and zero or a negative id clears the selection;
        /// the orientation change notice makes bindings re-read SelectedMapOrientation, although
        /// this setter does not change it.
        /// </summary>
        public int SelectedMapItemId {
            get => this.GetProperty<int>();
            set
            {
                this.SetProperty(value);
                if (value > 0) {
                    this.IsMapItemSelected = true;
                }
                else {
                    this.IsMapItemSelected = false;
                }

                OnPropertyChanged("SelectedMapOrientation");
            }
        }

        public int? SelectedMapOrientation {
            get => this.GetProperty<int?>();
            set { this.SetProperty(value); }
        }

        public bool IsMapItemSelected {
            get => this.GetProperty<bool>();
            private set => this.SetProperty(value);
        }

        /// <summary>
        /// Reading Map here can create the default map, so a name set before any load lands on that
        /// default.
        /// </summary>
        public string PrimaryName {
            get => this.GetProperty<string>();
            set {
                this.SetProperty(value);
                this.Map.PrimaryName = value;
            }
        }

        public string SecondaryName {
            get => this.GetProperty<string>();
            set {
                this.SetProperty(value);
                this.Map.SecondaryName = value;
            }
        }

        /// <summary>
        /// When SelectedMapId is not positive, nothing is fetched and the current map stays, but
        /// isLoading is still raised and cleared.
        /// </summary>
        public async Task LoadMapAsync(CancellationToken cancellationToken) {
            this.isLoading = true;
            try {
                if (this.SelectedMapId > 0) {
                    var taskMap = this.ApplicationContext.MapService.GetAsync(this.SelectedMapId, cancellationToken);
                    var taskBackground = this.ApplicationContext.MapService.GetMapBackGroundImageAsync(this.SelectedMapId, cancellationToken, "1");
                    var taskLoadOptions = this.LoadMapDblClickDefinitionsAsync(cancellationToken);

                    // The map, background and double-click definitions are fetched in parallel; if any
                    // task faults or is cancelled, the await throws, and the finally block below still
                    // clears isLoading so that later LoadComponentStates calls run.
                    await Task.WhenAll(taskMap, taskBackground, taskLoadOptions);

                    // WhenAll has already completed all three tasks, so Result returns at once
                    // instead of blocking.
                    this.Map = taskMap.Result;
                    this.BackgroundImage = taskBackground.Result;
                    // Going through the name setters raises change notices and writes the same
                    // names back into the new Map.
                    this.PrimaryName = this.Map.PrimaryName;
                    this.SecondaryName = this.Map.SecondaryName;

                    // A width of 0 becomes 800 while 1024 is kept; height works the same way with
                    // 600.
                    this.Map.Width = this.Map.Width > 0 ? this.Map.Width : 800;
                    this.Map.Height = this.Map.Height > 0 ? this.Map.Height : 600;
                }
            }
            finally {
                this.isLoading = false;
            }
        }

        /// <summary>
        /// Synchronous counterpart for data fetched elsewhere: unlike LoadMapAsync it leaves
        /// isLoading, PrimaryName, SecondaryName and the double-click definitions unchanged.
        /// </summary>
        public void LoadMap(MapModel map, CommandResultModel backgroundImage){
            this.Map = map;
            this.BackgroundImage = backgroundImage;
            this.Map.Width = this.Map.Width > 0 ? this.Map.Width : 800;
            this.Map.Height = this.Map.Height > 0 ? this.Map.Height : 600;
        }

        public async Task LoadMapDblClickDefinitionsAsync(CancellationToken cancellationToken) {
            this.MapDblClickDefinitionModel = await this.ApplicationContext.MapService.GetMapDoubleClickDefinitionsAsync(cancellationToken);
        }

        public async Task<IEnumerable<OperationInfoModel>> LoadIntrusionComponentOperationsAsync(int gatewayId, CancellationToken cancellationToken) {
            return await this.ApplicationContext.PanelService.GetOperationsPanelComponentByOwnerAsync(gatewayId, cancellationToken);
        }

        /// <summary>
        /// If another load holds isLoading, the call returns without fetching, so overlapping
        /// refreshes are dropped, not queued.
        /// </summary>
        public async Task LoadComponentStates(CancellationToken cancellationToken, IEnumerable<IComponent> associatedComponents = null) {
            if (!this.isLoading) {
                this.isLoading = true;
                try {
                    // Only graphic objects that DoesGraphicObjectHaveState accepts are requested,
                    // and each is cast to IComponent. For example, two Door objects and one Area
                    // object on the map, plus associatedComponents holding one component and a
                    // null, give a request for three components.
                    var components = Map.GraphicObjects.Where(item => DoesGraphicObjectHaveState(item)).Cast<IComponent>().ToList();
                    if (associatedComponents != null) {
                        components.AddRange(associatedComponents.Where(component => component != null));
                    }
                    ComponentStates = await this.ApplicationContext.ComponentStateService.GetComponentStatesAsync(components, cancellationToken);
                }
                finally {
                    this.isLoading = false;
                }
            }
        }

        /// <summary>
        /// Only Door, Input, PanelComponent and Relay objects count as having state; every other
        /// type returns false.
        /// </summary>
        private bool DoesGraphicObjectHaveState(MapObjectModel graphicObject) {
            var ans = false;
            switch (graphicObject.Component) {
                case ComponentType.Door:
                case ComponentType.Input:
                case ComponentType.PanelComponent:
                case ComponentType.Relay:
                    ans = true;
                    break;
            }
            return ans;
        }

        /// <summary>
        /// The result is built by casting each key to T1 and each value to T2, so an entry of the
        /// wrong type throws InvalidCastException. A key that appears twice makes Dictionary.Add
        /// throw ArgumentException, and empty input gives an empty dictionary.
        /// </summary>
        public IReadOnlyDictionary<T1, T2> ToDictionary<T1, T2>(IEnumerable<KeyValuePair<IComponent, ComponentStateItemModel>> keyValues)
            where T1 : IComponent
            where T2 : ComponentStateItemModel {

            var states = new Dictionary<T1, T2>();
            foreach (var keyValue in keyValues) {
                states.Add((T1)keyValue.Key, (T2)keyValue.Value);
            }

            return states;

        }
    }
}
