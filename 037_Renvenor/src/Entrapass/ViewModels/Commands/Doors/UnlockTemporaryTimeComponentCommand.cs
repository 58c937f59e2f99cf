/*
 * Sends a timed temporary unlock or activation for one door, input or relay, chosen by the
 * constructor arguments. An elevator door takes a longer path. The command loads the door's
 * features, works out a gateway or site id from them and loads the floor groups for that id. It
 * then shows a floor-group picker and sends the door unlock with the picked group's id, but only
 * if the dialog closed with OK. Every other case goes through UnlockSelectedComponent, which
 * matches the component type text against ComponentType names. The unlock time is always sent as
 * text.
 */
using System.Globalization;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using Indeed;
using Renvenor.Entrapass.Business.Commands.Doors;
using Renvenor.Entrapass.Business.Commands.Inputs;
using Renvenor.Entrapass.Business.Commands.Relays;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Doors;
using Renvenor.Entrapass.Business.Queries.FloorGroups;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Operation.FloorGroup;

namespace Renvenor.Entrapass.ViewModels.Commands.Doors
{
    public class UnlockTemporaryTimeComponentCommand : IAsyncModelCommand<ViewModelBase, Unit>
    {

        /// <summary>
        /// Read by both paths: the elevator check and door unlocks use it, and its ID must parse as
        /// an int.
        /// </summary>
        private readonly LightComponentOfDoorInfo _door;
        private readonly LightComponentOfRelayInfo _relay;
        private readonly LightComponentOfInputInfo _input;
        private readonly double _unlockTime;
        /// <summary>
        /// Compared to ComponentType member names with ToString(), so it must match an enum name
        /// exactly; null matches none and yields no command.
        /// </summary>
        private readonly string _componentType;
        /// <summary>
        /// Target id for inputs and relays only; doors take their id from _door.ID instead.
        /// </summary>
        private readonly int? _componentId;

        /// <summary>
        /// Every argument but unlockTime is optional. A non-elevator door needs type and door,
        /// while an input or relay needs type and id; any other combination does nothing.
        /// </summary>
        public UnlockTemporaryTimeComponentCommand(double unlockTime, string type = null,LightComponentOfDoorInfo door = null, int? id =null, LightComponentOfRelayInfo relay = null, LightComponentOfInputInfo input= null)
        {
            _door = door;
            _input = input;
            _relay = relay;
            _componentType = type;
            _unlockTime = unlockTime;
            _componentId = id;

        }
        public IAsyncData<Unit> Apply(ViewModelBase model)
        {
            // Only a non-null elevator door opens the floor-group dialog; all other cases skip
            // straight to the type dispatch.
            if (_door != null && _door.IsElevator)
            {
                // OfType drops any response that is not a value response, so a failed features
                // load ends the sequence without showing the dialog. The site id prefers
                // ClusterId, then SiteId, then GatewayId, skipping "0". For example, ClusterId
                // "0", SiteId "0" and GatewayId "12" give "12", while ClusterId "5" gives "5"
                // whatever the others hold.
                return new LoadDoorFeaturesByIdQuery(_door.ID, RenvenorContext.Instance).Execute()
                    .OfType<ValueRestResponse<Entities.DoorFeaturesDTO>>().Select(response => new LightComponentOfDoorInfo
                        {
                            ID = response.Value.DoorID,
                            GetawaySiteId = response.Value.ClusterId != "0" ? response.Value.ClusterId : response.Value.SiteId == "0" ? response.Value.GatewayId : response.Value.SiteId
                        })
                     .SelectMany(lightDoor => new LoadFloorGroupsForSitesQuery(RenvenorContext.Instance, false, new GatewaySiteInfo { Id = lightDoor.GetawaySiteId }).Execute())
                     .SelectMany(floorGroups => Indeed.Services.ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                    .ShowDialogWindow<FloorGroupSelectorViewModel>(WindowType.FloorGroupSelector, new FloorGroupSelectorViewModel(floorGroups)))
                    .SelectMany(response => this.GenerateTemporaryUnlockCommand(model, FindFloorId(response), response)).AsAsyncData();

            }
            else
            {
                return this.GenerateTemporaryUnlockCommand(model);
            } 
        }
        /// <summary>
        /// Id is the floor group id from FindFloorId. The unlock is sent only when the dialog
        /// returned OK with a floor group; a cancelled or different result yields an empty sequence
        /// and sends nothing.
        /// </summary>
        private IAsyncData<Unit> GenerateTemporaryUnlockCommand(ViewModelBase model, string Id, WindowResultArgs response)
        {
            if (response.WindowResult == Framework.Enums.WindowResult.OK && response.Value is LightComponentOfFloorGroupInfo)
            {

                return new TemporaryUnlockDoorModelCommand(int.Parse(_door.ID), _door.IsElevator, RenvenorContext.Instance, this._unlockTime.ToString(CultureInfo.InvariantCulture),Id).Execute().SelectUnit().AsAsyncData();
            }
            else
            {
                return AsyncData.Empty<Unit>();
            }
                
        }
        /// <summary>
        /// The checks run in order and the first match wins. Each branch also needs its target:
        /// _door for DOOR, _componentId for INPUT or RELAY. With no match, or a missing target, it
        /// returns an empty sequence.
        /// </summary>
        private IAsyncData<System.Reactive.Unit> UnlockSelectedComponent(ViewModelBase model)
        {
            if(_componentType == ComponentType.DOOR.ToString() && _door != null)
            {
                return new TemporaryUnlockDoorModelCommand(int.Parse(_door.ID), _door.IsElevator, RenvenorContext.Instance, this._unlockTime.ToString(CultureInfo.InvariantCulture), this._unlockTime.ToString()).Execute().SelectUnit().AsAsyncData();
            }
            if(_componentType == ComponentType.INPUT.ToString() && _componentId != null)
            {
                return new InputNoSupervisionTemporarilyModelCommand(RenvenorContext.Instance, (int)_componentId, this._unlockTime.ToString()).Execute().SelectUnit().AsAsyncData();
            }
            if (_componentType == ComponentType.RELAY.ToString() && _componentId != null)
            {
                return new TemporarilyActivateRelayModelCommand(RenvenorContext.Instance, (int)_componentId, this._unlockTime.ToString()).Execute().SelectUnit().AsAsyncData();
            }
            return AsyncData.Empty<Unit>();
        }
        private IAsyncData<Unit> GenerateTemporaryUnlockCommand(ViewModelBase model)
        {
                return this.UnlockSelectedComponent(model);
        }
        /// <summary>
        /// Mirrors the check in GenerateTemporaryUnlockCommand: the picked group's ID on OK, null
        /// otherwise.
        /// </summary>
        private string FindFloorId(WindowResultArgs response)
        {
            return response.WindowResult == Framework.Enums.WindowResult.OK && response.Value is LightComponentOfFloorGroupInfo ? ((LightComponentOfFloorGroupInfo)response.Value).ID : null;
        }
    }


}
