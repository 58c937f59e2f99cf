/*
 * Wraps one map object for display and loads the component it points to on demand. The constructor
 * stores the map object. InitializeComponentAsync then picks a service by the object's component
 * type and fetches the component by the object's id. The MapItemComponent getter refuses to answer
 * until that call has run. GetExitDoor finds, among a site's doors, the one paired with a given
 * door.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
using Renvenor.Entrapass.Web.UI;

namespace Renvenor.Entrapass.Web.UI.Operation.Maps
{
    public class MapItemViewModel : ViewModelBase
    {
        /// <summary>
        /// Set by the first InitializeComponentAsync call and never cleared, so the fetch runs at
        /// most once per instance.
        /// </summary>
        private bool isLoaded;

        public MapItemViewModel(MapObjectModel mapObject)
        {
            this.MapItem = mapObject;
            this.AssociatedComponents = new Dictionary<int, IComponent>();
        }

        public MapObjectModel MapItem
        {
            get => this.GetProperty<MapObjectModel>(nameof(this.MapItem));
            set => this.SetProperty(value, nameof(this.MapItem));
        }

        public Dictionary<int, IComponent> AssociatedComponents { get; set; }

        public IComponent MapItemComponent
        {
            get
            {
                // Reading before InitializeComponentAsync has started throws instead of returning
                // an empty value.
                if (!this.isLoaded)
                {
                    throw new System.InvalidOperationException();
                }

                return this.GetProperty<IComponent>(nameof(this.MapItemComponent));
            }
            set => this.SetProperty(value, nameof(this.MapItemComponent));
        }

        public async Task InitializeComponentAsync(CancellationToken cancellationToken)
        {
            if (!this.isLoaded)
            {
                // The flag is set before any await. A second call made while the first is still
                // loading returns at once without waiting. If the fetch throws, the flag stays set
                // and the fetch is not retried.
                this.isLoaded = true;
                // A component type with no case here leaves MapItemComponent unassigned, even
                // though the flag is set.
                switch (this.MapItem.Component)
                {
                    case ComponentType.Door:
                        this.MapItemComponent = await this.ApplicationContext.DoorService.GetAsync(this.MapItem.Id, DoorExtraFieldType.All, cancellationToken); break;
                    case ComponentType.Relay:
                        this.MapItemComponent = await this.ApplicationContext.RelayService.GetByIdAsync(this.MapItem.Id, cancellationToken);
                        break;
                    case ComponentType.Input:
                        this.MapItemComponent = await this.ApplicationContext.InputService.GetAsync(this.MapItem.Id, cancellationToken);
                        break;
                    case ComponentType.Controller:
                        this.MapItemComponent = await this.ApplicationContext.ControllerService.GetAsync(this.MapItem.Id, cancellationToken);
                        break;
                    case ComponentType.Site:
                        this.MapItemComponent = await this.ApplicationContext.SiteService.GetAsync(this.MapItem.Id, cancellationToken);
                        break;
                    case ComponentType.Alarm:
                        this.MapItemComponent = await this.ApplicationContext.ConnectionService.GetAsync(this.MapItem.Id, cancellationToken);
                        break;
                    case ComponentType.TroubleTroubleInput:
                        this.MapItemComponent = await this.ApplicationContext.PanelService.GetPanelComponentAsync(this.MapItem.Id, PanelComponentExtraFieldType.PanelTypeAndNumber, cancellationToken); break;
                }
            }
        }

        /// <summary>
        /// Returns null through FirstOrDefault when no door on the listed site matches.
        /// </summary>
        public async Task<DoorFieldModel> GetExitDoor(DoorFieldModel door, CancellationToken cancellationToken = default)
        {
            // A missing controller type becomes its default value before the properties are looked
            // up.
            var ktConfig = ApplicationContext.Current.ControllersProperties.GetControllerProperties(door.KtType.GetValueOrDefault());
            // The match needs the same connection and controller, and a door number offset by the
            // controller's onboard door maximum. For example, door 2 with a maximum of 4 matches
            // door 6. A missing door number counts as 0.
            return (await ApplicationContext.Current.DoorService.GetListBySiteAsync(door.ConnectionId.GetValueOrDefault(), cancellationToken))
                .Where(d => d.ConnectionId == door.ConnectionId && d.ControllerId == door.ControllerId && d.DoorNumber == door.DoorNumber.GetValueOrDefault() + ktConfig.OnboardDoorMax).FirstOrDefault();
        }
    }
}
