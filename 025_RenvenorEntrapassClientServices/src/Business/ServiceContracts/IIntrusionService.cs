/*
 * Declares intrusion-panel operations: reading panels, panel components, component types, panel
 * integrations and panel users, adding, updating and deleting panels and components, and running
 * an operation code on a component. Ids here are ints, unlike most sibling contracts, and several
 * lookups are scoped by a gateway id. Every call takes sdKey and returns an IAsyncData of
 * IRestResponse.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IIntrusionService
    {
        IAsyncData<IRestResponse> GetAccessPanels(Guid sdKey);

        IAsyncData<IRestResponse> GetPanelComponentOperationsByGateway(Guid sdKey, int gatewayId);

        IAsyncData<IRestResponse> GetOperationPanelComponents(Guid sdKey);

        IAsyncData<IRestResponse> GetPanelById(Guid sdKey, int panelId);

        IAsyncData<IRestResponse> GetPanelComponentsByGateway(Guid sdkey, int gatewayId);

        IAsyncData<IRestResponse> GetPanelComponentById(Guid sdKey, int panelComponentId);

        IAsyncData<IRestResponse> GetPanelComponentTypeImage(Guid sdKey, int panelComponentId);

        IAsyncData<IRestResponse> GetPanelComponentTypes(Guid sdKey);

        IAsyncData<IRestResponse> GetPanelIntegrationDetails(Guid sdKey, int gatewayId, int integrationId);

        IAsyncData<IRestResponse> GetPanelIntegrationsList(Guid sdKey, int gatewayId);

        IAsyncData<IRestResponse> GetPanelUsers(Guid sdKey, int panelId);

        /// <summary>
        /// Adding and updating a panel share the PanelDTOAddEdit shape, while component updates
        /// send a PanelComponentDTO.
        /// </summary>
        IAsyncData<IRestResponse> AddPanel(Guid sdKey, PanelDTOAddEdit dto);

        IAsyncData<IRestResponse> ExecuteActionPanelComponent(Guid sdKey, int panelcomponentId, int operationcode);

        IAsyncData<IRestResponse> UpdatePanel(Guid sdKey, PanelDTOAddEdit dto);

        IAsyncData<IRestResponse> DeletePanel(Guid sdKey, int panelId);

        IAsyncData<IRestResponse> UpdatePanelComponent(Guid sdKey, PanelComponentDTO dto);

        IAsyncData<IRestResponse> DeletePanelComponent(Guid sdKey, int panelComponentId);
    }
}
