/*
 * Exposes IPanelService operations on partitions, virtual keypads, zones and panel components as
 * synchronous methods. Most methods hand a lambda over the matching service call to
 * AsyncHelper.RunSync and return its result directly. The exception is DeleteComponentAsync, which
 * stays asynchronous and only reduces a component model to its Id. The model-based DeleteComponent
 * runs that method through RunSync, so both model paths end in the id-based service delete. No
 * state is shared between calls.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
using Renvenor.Entrapass.SmartService.Client.Business.Services;
namespace Renvenor.Entrapass.SmartService.Client
{
    public static class PanelServiceExtensions
    {
        public static IEnumerable<PartitionFieldModel> GetPartitionList(this IPanelService service, PanelComponentExtraFieldType extraFields = PanelComponentExtraFieldType.Standard)
        {
            return AsyncHelper.RunSync(() => service.GetPartitionListAsync(extraFields));
        }
        public static IEnumerable<VirtualKeypadFieldModel> GetVirtualKeypadList(this IPanelService service, PanelComponentExtraFieldType extraFields = PanelComponentExtraFieldType.Standard)
        {
            return AsyncHelper.RunSync(() => service.GetVirtualKeypadListAsync(extraFields));
        }
        public static IEnumerable<ZoneFieldModel> GetZoneList(this IPanelService service, PanelComponentExtraFieldType extraFields = PanelComponentExtraFieldType.Standard)
        {
            return AsyncHelper.RunSync(() => service.GetZoneListAsync(extraFields));
        }
        /// <summary>
        /// Works like the plain zone list but also forwards a DeviceAssociationType filter.
        /// extraFields still defaults to Standard.
        /// </summary>
        public static IEnumerable<ZoneFieldModel> GetZoneList(this IPanelService service, DeviceAssociationType deviceAssociation, PanelComponentExtraFieldType extraFields = PanelComponentExtraFieldType.Standard)
        {
            return AsyncHelper.RunSync(() => service.GetZoneListAsync(deviceAssociation, extraFields));
        }

        public static PanelComponentModel GetComponent(this IPanelService service, int componentId)
        {
            return AsyncHelper.RunSync(() => service.GetComponentAsync(componentId));
        }

        /// <summary>
        /// Calls GetActionComponentAsync. actionValue is forwarded as an int without any check
        /// here, so the service alone decides what each value does.
        /// </summary>
        public static bool ActionComponent(this IPanelService service, int panelComponentId, int actionValue)
        {
            return AsyncHelper.RunSync(() => service.GetActionComponentAsync(panelComponentId, actionValue));
        }
        public static bool UpdateComponent(this IPanelService service, PanelComponentModel component)
        {
            return AsyncHelper.RunSync(() => service.UpdateComponentAsync(component));
        }
        public static bool DeleteComponent(this IPanelService service, int componentId)
        {
            return AsyncHelper.RunSync(() => service.DeleteComponentAsync(componentId));
        }
        /// <summary>
        /// Returns the service's task without awaiting it. component.Id is read immediately, so a
        /// null component throws NullReferenceException at this call rather than inside the
        /// returned task.
        /// </summary>
        public static Task<bool> DeleteComponentAsync(this IPanelService service, IPanelComponentModel component)
        {
            return service.DeleteComponentAsync(component.Id);
        }
        /// <summary>
        /// Calls the extension above as a static method, so the model is reduced to its Id by the
        /// same code path. The component is dereferenced only when the lambda runs.
        /// </summary>
        public static bool DeleteComponent(this IPanelService service, IPanelComponentModel component)
        {
            return AsyncHelper.RunSync(() => DeleteComponentAsync(service, component));
        }
        /// <summary>
        /// parentId is passed as the owner id, and the result holds operation info for the panel
        /// components under that owner.
        /// </summary>
        public static IEnumerable<OperationInfoModel> GetOperationsPanelComponentByOwner(this IPanelService service, int parentId)
        {
            return AsyncHelper.RunSync(() => service.GetOperationsPanelComponentByOwnerAsync(parentId));
        }

    }
}
