/*
 * Backs the hardware setup screen. It merges gateways and sites into one root list, then loads
 * connections under a chosen site or gateway entry, controllers under a connection id and devices
 * under a controller id. It also forwards delete requests to the matching service. Each loader
 * checks the current operator's Read right for that kind of object and yields an empty result when
 * it is missing, and delete methods pass straight to their service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup
{
    public class HardwareSetupViewModel : ViewModelBase
    {
        public HardwareSetupViewModel()
        {
        }

        /// <summary>
        /// May be null; it is read from the operator on every access rather than cached.
        /// </summary>
        public SiteAssignationProperties? SiteAssignationProperty => ApplicationContext.Current.SmartService.Operator.SiteAssignationProperty;

        public SiteGatewayFieldModel SelectedSiteGateway
        {
            get => GetProperty<SiteGatewayFieldModel>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Without the Read flag on the operator's site right the service is not called and an
        /// empty sequence is returned, so GetSiteGateWayListAsync then yields gateway entries only.
        /// </summary>
        public Task<IEnumerable<SiteFieldModel>> GetSiteListAsync(SiteExtraFieldType extraFieldType, CancellationToken cancellationToken)
        {
            return ApplicationContext.Current.SmartService.Operator.SiteRight.HasFlag(AccessExtendedRights.Read)
                ? ApplicationContext.SiteService.GetListAsync(extraFieldType, cancellationToken)
                : Task.FromResult(Enumerable.Empty<SiteFieldModel>());
        }

        /// <summary>
        /// parentModel must be a SiteGatewayFieldModel, or the cast throws. Site entries load
        /// connections with the caller's extraFieldType. Gateway entries ignore it and request
        /// owner connections with a fixed field set, adding SaltoAddress only when Salto is
        /// configured. Any other Type returns null rather than an empty list.
        /// </summary>
        public async Task<IEnumerable<ConnectionFieldModel>?> GetConnectionListAsync(object parentModel, ConnectionExtraFieldType extraFieldType, CancellationToken cancellationToken)
        {
            var gw = (SiteGatewayFieldModel)parentModel;
            Task<IEnumerable<ConnectionFieldModel>> result;
            if (gw.Type == SiteOrGateway.Site)
            {
                result = ApplicationContext.ConnectionService.GetListAsync(gw.Id, extraFieldType, cancellationToken);
            }
            else if (gw.Type == SiteOrGateway.Gateway)
            {
                var isSalto = ApplicationContext.Current.SmartService.Operator.IsSaltoConfigured;
                result = isSalto
                    ? ApplicationContext.ConnectionService.GetListOwnerAsync(gw.Id, ConnectionExtraFieldType.IpAddress | ConnectionExtraFieldType.Reader | ConnectionExtraFieldType.SaltoAddress | ConnectionExtraFieldType.Status, cancellationToken)
                    : ApplicationContext.ConnectionService.GetListOwnerAsync(gw.Id, ConnectionExtraFieldType.IpAddress | ConnectionExtraFieldType.Reader | ConnectionExtraFieldType.Status, cancellationToken);
            }
            else
            {
                return null;
            }

            // The rights check applies to the returned list. With the Read flag on the device
            // connection right, DVR and camera connections are dropped. Without it, the result is
            // an empty sequence.
            return ApplicationContext.Current.SmartService.Operator.DeviceConnectionRight.HasFlag(AccessExtendedRights.Read)
                ? (await result).Where(c => c.ConnectionType != ConnectionType.NetDvr && c.ConnectionType != ConnectionType.NetCamera)
                : Enumerable.Empty<ConnectionFieldModel>();
        }

        /// <summary>
        /// Returns the controllers owned by the connection, or an empty sequence without calling
        /// the service when the device controller Read right is missing.
        /// </summary>
        public Task<IEnumerable<ControllerFieldModel>> GetControllerListOwnerAsync(int connectionId, CancellationToken cancellationToken)
        {
            return ApplicationContext.Current.SmartService.Operator.DeviceControllerRight.HasFlag(AccessExtendedRights.Read)
                ? ApplicationContext.ControllerService.GetListOwnerAsync(connectionId, cancellationToken)
                : Task.FromResult(Enumerable.Empty<ControllerFieldModel>());
        }

        /// <summary>
        /// Devices are always fetched, then each missing Read right (door, relay, input) removes
        /// the devices of that component type. The Where filters are deferred and run when the
        /// caller enumerates. Example: with only the relay right missing, a door, a relay and an
        /// input come back as the door and the input.
        /// </summary>
        public async Task<IEnumerable<ModelBase>> GetDeviceAsync(int controllerId, CancellationToken cancellationToken)
        {
            var devices = await ApplicationContext.ControllerService.GetDevicesAsync(controllerId, cancellationToken);

            if (!ApplicationContext.Current.SmartService.Operator.DeviceDoorRight.HasFlag(AccessExtendedRights.Read))
            {
                devices = devices.Where(d => !HasComponentType(d, ComponentType.Door));
            }

            if (!ApplicationContext.Current.SmartService.Operator.DeviceRelayRight.HasFlag(AccessExtendedRights.Read))
            {
                devices = devices.Where(d => !HasComponentType(d, ComponentType.Relay));
            }

            if (!ApplicationContext.Current.SmartService.Operator.DeviceInputRight.HasFlag(AccessExtendedRights.Read))
            {
                devices = devices.Where(d => !HasComponentType(d, ComponentType.Input));
            }

            return devices;
        }

        /// <summary>
        /// Gateways are awaited first, then sites, so all gateway entries precede all site entries.
        /// Site entries leave GSIType null, so their IsGlobalGateway is false.
        /// </summary>
        public async Task<IEnumerable<SiteGatewayFieldModel>> GetSiteGateWayListAsync(SiteExtraFieldType extraFieldType, CancellationToken cancellationToken)
        {
            var siteGatewayList = new List<SiteGatewayFieldModel>();
            IEnumerable<GatewayModel> gatewayList = await GetListForSiteAsync(cancellationToken);
            IEnumerable<SiteFieldModel> siteList = await GetSiteListAsync(extraFieldType, cancellationToken);
            foreach (GatewayModel g in gatewayList)
            {
                siteGatewayList.Add(new SiteGatewayFieldModel()
                {
                    Id = g.Id,
                    Description = g.Description,
                    Type = SiteOrGateway.Gateway,
                    GSIType = g.GatewayType
                });
            }
            foreach (SiteFieldModel site in siteList)
            {
                siteGatewayList.Add(new SiteGatewayFieldModel()
                {
                    Id = site.Id,
                    Description = site.Description,
                    Type = SiteOrGateway.Site
                });
            }
            return siteGatewayList;
        }

        /// <summary>
        /// Gateways are requested with the Site extra field and with no rights check in this
        /// method.
        /// </summary>
        public Task<IEnumerable<GatewayModel>> GetListForSiteAsync(CancellationToken cancellationToken)
        {
            return ApplicationContext.GatewayService.GetListAsync(GatewayExtraFieldType.Site, cancellationToken);
        }


        /// <summary>
        /// Each delete method passes the id to its service with no rights check here; any failure
        /// surfaces through the returned task.
        /// </summary>
        public Task ConnectionDeleteAsync(int connectionId, CancellationToken cancellationToken)
        {
            return ApplicationContext.ConnectionService.DeleteAsync(connectionId, cancellationToken);
        }
        public Task DeleteControllerAsync(int controllerId, CancellationToken cancellationToken)
        {
            return ApplicationContext.ControllerService.DeleteAsync(controllerId, cancellationToken);
        }

        public Task DeleteSiteAsync(int siteId, CancellationToken cancellationToken)
        {
            return ApplicationContext.SiteService.DeleteAsync(siteId, cancellationToken);
        }
        public Task DeleteDoorAsync(int doorId, CancellationToken cancellationToken)
        {
            return ApplicationContext.DoorService.DeleteAsync(doorId, cancellationToken);
        }
        public Task DeleteRelayAsync(int relayId, CancellationToken cancellationToken)
        {
            return ApplicationContext.RelayService.DeleteAsync(relayId, cancellationToken);
        }
        public Task DeleteInputAsync(int inputId, CancellationToken cancellationToken)
        {
            return ApplicationContext.InputService.DeleteAsync(inputId, cancellationToken);
        }

        /// <summary>
        /// True only when the model implements IComponent with a matching Component; other models
        /// yield false and so survive the filters in GetDeviceAsync.
        /// </summary>
        internal static bool HasComponentType(ModelBase model, ComponentType type)
        {
            return (model is IComponent component) && component.Component == type;
        }
    }
}
