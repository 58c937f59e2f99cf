/*
 * Gathers every component that can be placed on a map from the application's services, then lets
 * the operator search them by name and set a background picture before saving. LoadReferences
 * reads the site list and the lists that do not depend on a site. It then calls
 * LoadSiteDependentReferences, which uses SelectedSiteIndex to pick the site whose doors, relays,
 * inputs, connections and controllers are read. Filter works on the two tree item lists and sets
 * each item's visibility. A chosen or duplicated picture is held as bytes in private fields.
 * SaveMapAsync sends those bytes only after the map itself has been saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.Graphics;
using Nevron.Nov.IO;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Maps
{
    /// <summary>
    /// The map builder: the components that can be placed on the map (those of the site chosen and
    /// those of no site), searched by name; the background picture chosen; the map saved with its
    /// objects and new picture.
    /// </summary>
    public class MapBuilderViewModel : ViewModelBase
    {
        /// <summary>
        /// The picture bytes waiting to be sent on the next save. DuplicateBackground or
        /// ChangeBackground sets them, and ChangeBackground(null) clears them.
        /// </summary>
        private byte[] newBackground;
        /// <summary>
        /// The picture type sent with the bytes: the file extension without its dot, or the
        /// duplicated map's picture type.
        /// </summary>
        private string newBackgroundType;
        /// <summary>
        /// True while newBackground has not yet been uploaded. SaveMapAsync clears it after the
        /// upload, so a second save does not send the same picture again.
        /// </summary>
        private bool backgroundChanged;

        /// <summary>
        /// Raised only when SelectedSiteIndex receives a value different from the one it holds.
        /// </summary>
        public event EventHandler SiteChanged;

        /// <summary>
        /// Raised at the end of every Filter call, after every item's visibility and the result
        /// properties have been updated.
        /// </summary>
        public event EventHandler FilterCompleted;

        /// <summary>
        /// The data roots offered as sites. SelectedSiteIndex is a position in this list.
        /// </summary>
        public List<DataRootModel> SiteGateways { get; private set; }

        /// <summary>
        /// Empty without a service call when the operator's AccountId is above zero.
        /// </summary>
        public List<GatewayModel> MultisiteGateways { get; private set; }

        public List<DoorFieldModel> Doors { get; private set; }

        public List<RelayFieldModel> Relays { get; private set; }

        public List<InputFieldModel> Inputs { get; private set; }

        public List<ConnectionFieldModel> Connections { get; private set; }

        public List<ControllerFieldModel> Controllers { get; private set; }

        public List<MapFieldModel> Maps { get; private set; }

        public List<CameraModel> Cameras { get; private set; }

        public List<VideoViewFieldModel> VideoViews { get; private set; }

        public List<VideoServerFieldModel> VideoServers { get; private set; }

        public List<PanelFieldModel> IntrusionPanels { get; private set; }

        public List<PartitionFieldModel> IntrusionPartitions { get; private set; }

        public List<VirtualKeypadFieldModel> IntrusionVirtualKeypads { get; private set; }

        public List<ZoneFieldModel> IntrusionZones { get; private set; }

        /// <summary>
        /// Tree items whose visibility Filter sets. The caller assigns them, and Filter treats them
        /// together with SiteIndependantComponents.
        /// </summary>
        public List<ComponentTreeViewItemViewModel> SiteDependantComponents { get; set; } = new List<ComponentTreeViewItemViewModel>();

        public List<ComponentTreeViewItemViewModel> SiteIndependantComponents { get; set; } = new List<ComponentTreeViewItemViewModel>();

        /// <summary>
        /// The background picture chosen (null when removed).
        /// </summary>
        public NImage Image { get; private set; }

        /// <summary>
        /// The index in SiteGateways of the site whose components are listed.
        /// </summary>
        public int SelectedSiteIndex
        {
            get => this.GetProperty<int>();
            set
            {
                // The comparison runs before SetProperty stores the value, so assigning 2 when 2
                // is already held raises no SiteChanged.
                var changed = value != this.SelectedSiteIndex;
                this.SetProperty(value);
                if (changed)
                {
                    this.SiteChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public bool SiteGatewayEnabled
        {
            get => this.GetProperty<bool>();
            private set => this.SetProperty(value);
        }

        public string FilterText
        {
            get => this.GetProperty<string>();
            set
            {
                // Every assignment reruns Filter, even when the text has not changed.
                this.SetProperty(value);
                this.Filter();
            }
        }

        public bool IsFiltered => !string.IsNullOrEmpty(this.FilterText);

        /// <summary>
        /// False when both lists are empty, so NoResultsFound is then true.
        /// </summary>
        public bool ResultsFound => this.SiteDependantComponents.Concat(this.SiteIndependantComponents).Any(c => c.Visibility == ENVisibility.Visible);

        public bool NoResultsFound => !this.ResultsFound;

        public bool ShowAddMapReminder
        {
            get => this.GetProperty<bool>();
            set => this.SetProperty(value);
        }

        public bool BackgroundImageExist
        {
            get => this.GetProperty<bool>();
            set => this.SetProperty(value);
        }

        /// <summary>
        /// Reads the sites and the components of no site, then those of the first site.
        /// </summary>
        public async Task LoadReferences(CancellationToken cancellationToken)
        {
            var context = this.ApplicationContext;
            // The sites are read first because LoadSiteDependentReferences needs them to resolve
            // the selected index.
            this.SiteGateways = (await context.SystemService.GetDataRootsAsync(cancellationToken)).ToList();
            this.MultisiteGateways = this.Operator.AccountId > 0
                ? new List<GatewayModel>()
                : (await context.GatewayService.GetListForSiteAsync(cancellationToken)).ToList();
            this.Maps = (await context.MapService.GetListAsync(MapExtraFieldType.PrimaryName, cancellationToken)).ToList();
            this.Cameras = (await context.VideoService.GetListOwnerByAsync(cancellationToken: cancellationToken)).ToList();
            this.VideoViews = (await context.VideoService.GetVideoViewFieldModel(cancellationToken: cancellationToken)).ToList();
            this.VideoServers = (await context.VideoService.GetServerListAsync(cancellationToken)).ToList();
            this.IntrusionPanels = (await context.PanelService.GetListAsync(cancellationToken)).ToList();
            this.IntrusionPartitions = (await context.PanelService.GetPartitionListAsync(PanelComponentExtraFieldType.Standard, cancellationToken)).ToList();
            this.IntrusionVirtualKeypads = (await context.PanelService.GetVirtualKeypadListAsync(PanelComponentExtraFieldType.Standard, cancellationToken)).ToList();
            this.IntrusionZones = (await context.PanelService.GetZoneListAsync(PanelComponentExtraFieldType.Standard, cancellationToken)).ToList();
            // The site selector is enabled only when at least one data root came back.
            this.SiteGatewayEnabled = this.SiteGateways.Count > 0;
            await this.LoadSiteDependentReferences(cancellationToken);
        }

        /// <summary>
        /// Reads the doors, relays, inputs, connections and controllers of the site chosen.
        /// </summary>
        public async Task LoadSiteDependentReferences(CancellationToken cancellationToken)
        {
            var context = this.ApplicationContext;
            // When SiteGateways is null or the index falls outside it, ElementAtOrDefault gives
            // null and siteId falls back to 0. For example, index 3 with two sites reads with id
            // 0.
            var siteId = this.SiteGateways?.ElementAtOrDefault(this.SelectedSiteIndex)?.Id ?? 0;
            this.Doors = (await context.DoorService.GetListOwnerAsync(siteId, false, DoorExtraFieldType.Standard, cancellationToken)).ToList();
            this.Relays = (await context.RelayService.GetListOwnerAsync(siteId, false, RelayExtraFieldType.Standard, false, cancellationToken)).ToList();
            this.Inputs = (await context.InputService.GetListOwnerAsync(siteId, false, InputExtraFieldType.Standard, false, cancellationToken)).ToList();
            this.Connections = (await context.ConnectionService.GetListOwnerAsync(siteId, ConnectionExtraFieldType.Name, cancellationToken)).ToList();
            this.Controllers = (await context.ControllerService.GetListOwnerAsync(siteId, cancellationToken)).ToList();
        }

        /// <summary>
        /// The search keeps the components whose name holds the text (case ignored).
        /// </summary>
        public void Filter()
        {
            var text = this.FilterText;
            foreach (var component in this.SiteDependantComponents.Concat(this.SiteIndependantComponents))
            {
                // An empty or null text shows every item. An item without MapItem is compared
                // against an empty string, so any non-empty text hides it. The text "door" keeps
                // "Front Door" visible.
                component.Visibility = string.IsNullOrEmpty(text) || (component.MapItem?.ComponentDescription ?? string.Empty).IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0
                    ? ENVisibility.Visible
                    : ENVisibility.Collapsed;
            }

            // These properties are computed, so they are raised by hand after the visibilities
            // change.
            this.OnPropertyChanged(nameof(this.IsFiltered));
            this.OnPropertyChanged(nameof(this.ResultsFound));
            this.OnPropertyChanged(nameof(this.NoResultsFound));
            this.FilterCompleted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A duplicated map gets the source map's picture, saved with it.
        /// </summary>
        public void DuplicateBackground(CommandResultModel backgroundImage)
        {
            // A null model leaves both fields null and the changed flag false, so nothing is
            // uploaded on save.
            this.newBackground = backgroundImage?.ImageBuffer;
            this.newBackgroundType = backgroundImage?.PictureType;
            this.backgroundChanged = this.newBackground != null;
            // Image is not set here; only the bytes and the existence flag are.
            this.BackgroundImageExist = this.newBackground != null;
        }

        /// <summary>
        /// The picture file chosen for the map, null to remove it. A file above the server's map upload
        /// size gives ArgumentException, one that is no picture BadImageFormatException.
        /// </summary>
        public void ChangeBackground(NFile file)
        {
            // Removing the picture clears the bytes and the flag. SaveMapAsync then uploads
            // nothing and saves BackgroundPictureDefined as false. newBackgroundType is left as it
            // was.
            if (file == null)
            {
                this.Image = null;
                this.newBackground = null;
                this.backgroundChanged = false;
                this.BackgroundImageExist = false;
                return;
            }

            // The size check uses the file's length before anything is read into memory.
            if (file.Length > this.ApplicationContext.ServerSettings.MapMaxFileUploadSizeInBytes)
            {
                throw new ArgumentException(string.Format(SR.ImportLargeImageErrorMessage, SR.MaxImageSize));
            }

            // The whole file is copied into memory so the same bytes can be decoded here and kept
            // for the upload.
            var data = new MemoryStream();
            using (var stream = file.OpenRead())
            {
                stream.CopyTo(data);
            }

            var image = NImage.FromBytes(data.ToArray());
            // The try covers only the Width check. An ArgumentException raised while reading Width
            // is turned into BadImageFormatException, and a width of zero or less also counts as
            // not a picture.
            try
            {
                if (image.Width <= 0)
                {
                    throw new BadImageFormatException(file.Name);
                }
            }
            catch (ArgumentException e)
            {
                throw new BadImageFormatException(e.Message, e);
            }

            // State changes only after the picture has passed the checks, so a rejected file
            // leaves the previous picture in place.
            this.Image = image;
            this.newBackground = data.ToArray();
            // A file named "plan.PNG" gives "PNG".
            this.newBackgroundType = Path.GetExtension(file.Name).TrimStart('.');
            this.backgroundChanged = true;
            this.BackgroundImageExist = true;
        }

        /// <summary>
        /// Saves the map with the objects placed on it (a new map is added and gets its id), then the
        /// new background picture.
        /// </summary>
        public async Task SaveMapAsync(MapModel map, IEnumerable<MapObjectModel> mapItems, CancellationToken cancellationToken)
        {
            // The items are copied into a list so the map keeps a fixed set, whatever the
            // enumerable does later.
            map.GraphicObjects = mapItems.ToList();
            map.BackgroundPictureDefined = this.BackgroundImageExist;
            await this.ApplicationContext.MapService.SaveAsync(map, cancellationToken);
            // The upload runs after SaveAsync and uses map.GraphicId, so the map must be saved
            // first.
            if (this.backgroundChanged && this.newBackground != null)
            {
                using (var stream = new MemoryStream(this.newBackground))
                {
                    await this.ApplicationContext.MapService.SetMapBackgroundImageAsync(map.GraphicId, this.newBackgroundType, stream, cancellationToken);
                }

                // The flag is cleared only after the upload returns. If the upload throws, the
                // flag stays true and the next save sends the picture again.
                this.backgroundChanged = false;
            }
        }
    }
}
