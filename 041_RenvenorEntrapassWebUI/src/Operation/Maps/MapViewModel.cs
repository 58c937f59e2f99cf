using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus;

namespace Renvenor.Entrapass.Web.UI.Operation.Maps
{
    /// <summary>
    /// The Map screen: the server's maps listed by name and searched, the one selected (the default
    /// selection, else the first), the operator's map rights on the action buttons, and the timers of
    /// the temporary commands, which are the context menus' own.
    /// </summary>
    public class MapViewModel : ViewModelBase
    {
        private readonly ContextMenus contextMenus;
        private List<MapListItemViewModel> maps = new List<MapListItemViewModel>();

        public MapViewModel(ContextMenus contextMenus)
        {
            this.contextMenus = contextMenus;
        }

        /// <summary>
        /// Raised when another map is selected (SelectedId holds its id).
        /// </summary>
        public EventHandler SelectedMapChanged { get; set; }

        /// <summary>
        /// The map to select once the maps are loaded.
        /// </summary>
        public int DefaultSelection { get; set; }

        public IEnumerable<MapListItemViewModel> Maps => this.maps;

        /// <summary>
        /// The selected map's GraphicId, 0 when none.
        /// </summary>
        public int SelectedId
        {
            get => this.GetProperty<int>();
            private set => this.SetProperty(value);
        }

        public string FilterText
        {
            get => this.GetProperty<string>();
            set
            {
                this.SetProperty(value);
                this.Filter();
            }
        }

        public string MapTitle
        {
            get => this.GetProperty<string>();
            private set => this.SetProperty(value);
        }

        public bool ShowMapFullscreen
        {
            get => this.GetProperty<bool>();
            set => this.SetProperty(value);
        }

        public bool EnableAdd => this.HasRight(AccessExtendedRights.Add);

        public bool EnableEdit => this.IsMapSelected && this.HasRight(AccessExtendedRights.Edit);

        public bool EnableDuplicate => this.IsMapSelected && this.HasRight(AccessExtendedRights.Add);

        public bool EnableDelete => this.IsMapSelected && this.HasRight(AccessExtendedRights.Delete);

        public bool IsMapSelected => this.SelectedId > 0;

        public bool IsMapInSystem => this.maps.Count > 0 && this.IsMapSelected;

        public bool IsNoMapInSystem => this.maps.Count == 0;

        public bool IsNoSelectedMapInSystem => this.maps.Count > 0 && !this.IsMapSelected;

        public bool ResultsFound => this.maps.Any(m => m.Visibility == ENVisibility.Visible);

        public bool NoResultsFound => this.maps.Count > 0 && !this.ResultsFound;

        public TimeSpan TemporaryUnlockTimer
        {
            get => this.contextMenus.DoorContextMenu.TemporaryUnlockTimer;
            set
            {
                this.contextMenus.DoorContextMenu.TemporaryUnlockTimer = value;
                this.OnPropertyChanged();
            }
        }

        public TimeSpan TemporaryActivateTimer
        {
            get => this.contextMenus.RelayContextMenu.TemporaryActivateTimer;
            set
            {
                this.contextMenus.RelayContextMenu.TemporaryActivateTimer = value;
                this.OnPropertyChanged();
            }
        }

        public TimeSpan TemporaryNoSupervisionTimer
        {
            get => this.contextMenus.InputContextMenu.TemporaryNoSupervisionTimer;
            set
            {
                this.contextMenus.InputContextMenu.TemporaryNoSupervisionTimer = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Reads the server's maps, by name; the selection is cleared until one is selected again.
        /// </summary>
        public async Task LoadMapsAsync(CancellationToken cancellationToken)
        {
            var list = await this.ApplicationContext.MapService.GetListAsync(MapExtraFieldType.PrimaryName | MapExtraFieldType.SecondaryName, cancellationToken);
            this.maps = list.OrderBy(m => m.Description, StringComparer.CurrentCultureIgnoreCase)
                .Select(m => new MapListItemViewModel(m))
                .ToList();
            this.maps.ForEach(m => m.Selected += this.MapSelected);
            this.SelectedId = 0;
            this.MapTitle = null;
            this.Filter();
        }

        /// <summary>
        /// Selects the map of DefaultSelection, else the first one shown. A default selection that is
        /// no map gives ComponentDoesNotExistException when throwIfMissing (before any selection).
        /// With keepSelection, a map already selected stays so.
        /// </summary>
        public void SelectDefaultOrFirstMap(bool keepSelection, bool throwIfMissing)
        {
            if (keepSelection && this.IsMapSelected)
            {
                return;
            }

            var map = this.maps.FirstOrDefault(m => m.Map.GraphicId == this.DefaultSelection);
            if (map == null && throwIfMissing && this.DefaultSelection > 0)
            {
                throw new ComponentDoesNotExistException(new StandardFault { Type = "NotFound", Message = "Map " + this.DefaultSelection + " does not exist." });
            }

            map = map ?? this.maps.FirstOrDefault(m => m.Visibility == ENVisibility.Visible);
            if (map == null)
            {
                this.NotifySelection();
                return;
            }

            map.IsSelected = true;
        }

        public async Task DeleteMapAsync(int mapId, CancellationToken cancellationToken)
        {
            await this.ApplicationContext.MapService.DeleteAsync(mapId, cancellationToken);
        }

        /// <summary>
        /// Reads the maps again and selects the one given (the first when it is 0 or no map), with no
        /// search.
        /// </summary>
        public async Task ResetViewModelAsync(CancellationToken cancellationToken, int graphicId = 0)
        {
            this.DefaultSelection = graphicId;
            this.FilterText = string.Empty;
            await this.LoadMapsAsync(cancellationToken);
            this.SelectDefaultOrFirstMap(false, false);
        }

        /// <summary>
        /// A double-click action defined by the server: the server runs the action the map holds for
        /// the component, a temporary one for the time of the component's temporary command.
        /// </summary>
        public async Task ExecuteDoubleClick(MapObjectModel mapItem, CancellationToken cancellationToken)
        {
            TimeSpan? temporaryTime = null;
            switch (mapItem.Component)
            {
                case ComponentType.Door:
                    temporaryTime = this.TemporaryUnlockTimer;
                    break;
                case ComponentType.Relay:
                    temporaryTime = this.TemporaryActivateTimer;
                    break;
                case ComponentType.Input:
                    temporaryTime = this.TemporaryNoSupervisionTimer;
                    break;
            }

            await this.ApplicationContext.MapService.ExecuteDblClickFunctionAsync(this.SelectedId, mapItem.Id, temporaryTime, cancellationToken);
        }

        private bool HasRight(AccessExtendedRights right) => this.Operator != null && this.Operator.GraphicRight.HasFlag(right);

        /// <summary>
        /// The search keeps the maps whose name holds the text (case ignored).
        /// </summary>
        private void Filter()
        {
            var text = this.FilterText;
            foreach (var map in this.maps)
            {
                map.Visibility = string.IsNullOrEmpty(text) || (map.Map.Description ?? string.Empty).IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0
                    ? ENVisibility.Visible
                    : ENVisibility.Collapsed;
            }

            this.OnPropertyChanged(nameof(this.ResultsFound));
            this.OnPropertyChanged(nameof(this.NoResultsFound));
            this.OnPropertyChanged(nameof(this.IsNoMapInSystem));
        }

        private void MapSelected(object sender, EventArgs e)
        {
            var selected = (MapListItemViewModel)sender;
            this.maps.Where(m => m != selected).ToList().ForEach(m => m.IsSelected = false);
            this.SelectedId = selected.Map.GraphicId;
            this.MapTitle = selected.Map.Description;
            this.NotifySelection();
            this.SelectedMapChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifySelection()
        {
            this.OnPropertyChanged(nameof(this.IsMapSelected));
            this.OnPropertyChanged(nameof(this.IsMapInSystem));
            this.OnPropertyChanged(nameof(this.IsNoMapInSystem));
            this.OnPropertyChanged(nameof(this.IsNoSelectedMapInSystem));
            this.OnPropertyChanged(nameof(this.EnableAdd));
            this.OnPropertyChanged(nameof(this.EnableEdit));
            this.OnPropertyChanged(nameof(this.EnableDuplicate));
            this.OnPropertyChanged(nameof(this.EnableDelete));
        }
    }
}
