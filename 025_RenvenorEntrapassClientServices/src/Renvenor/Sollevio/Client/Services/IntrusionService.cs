/*
 * Serves as the client for intrusion panels and their components, covering reads of panels,
 * components, types, images, integrations, users and available operations, plus changes and
 * actions on them. Each method builds a single query or command from its arguments, executes it
 * against the endpoint from server configuration and returns the asynchronous response unparsed.
 * Gateway ids scope the component, operation and integration lookups, while panel and component
 * ids address single records.
 */
using System;

using Indeed;

using System.Reactive.Linq;
using System.Windows;
using System.Windows.Threading;

using Funq;

using Renvenor.Entrapass.Client.Services;
using Renvenor.Entrapass.Client.Services.Queries.Panels;
using Renvenor.Entrapass.Client.Services.Commands.Panels;

using Renvenor.Entrapass.Configuration;

using Renvenor.Entrapass.Framework.Rest;

using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Client.Services.Commands.Intrusions;


namespace Renvenor.Entrapass.Client.Services
{
    public class IntrusionService : IIntrusionService
    {
        /// <summary>
        /// Read from server configuration on each access, so every method here follows the
        /// currently configured address.
        /// </summary>
        private string apiEndpoint
        {
            get
            {
                return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress);
            }
        }


        public IAsyncData<IRestResponse> GetAccessPanels(Guid sdKey)
        {
            return new GetAccessPanelsRestQuery(sdKey).Execute(apiEndpoint);
        }

        /// <summary>
        /// Scoped by gateway, unlike GetOperationPanelComponents below, which takes only the sdKey.
        /// </summary>
        public IAsyncData<IRestResponse> GetPanelComponentOperationsByGateway(Guid sdKey, int gatewayId)
        {
            return new GetAvailablePanelComponentsOperationsRestQuery(sdKey, gatewayId).Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetOperationPanelComponents(Guid sdKey)
        {
            return new GetListOperationsPanelComponentsRestQuery(sdKey).Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetPanelById(Guid sdKey, int panelId)
        {
            return new GetPanelByIdRestQuery(sdKey, panelId).Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetPanelComponentsByGateway(Guid sdkey, int gatewayId)
        {
            return new GetPanelComponentsByGatewayRestQuery(sdkey, gatewayId).Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetPanelComponentById(Guid sdKey, int panelComponentId)
        {
            return new GetPanelComponentByIdRestQuery(sdKey, panelComponentId).Execute(apiEndpoint);
        }

        /// <summary>
        /// Keyed by the panel component id, not by a type id.
        /// </summary>
        public IAsyncData<IRestResponse> GetPanelComponentTypeImage(Guid sdKey, int panelComponentId)
        {
            return new GetPanelComponentTypeImageByIdRestQuery(sdKey, panelComponentId).Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetPanelComponentTypes(Guid sdKey)
        {
            return new GetPanelComponentTypesRestQuery(sdKey).Execute(apiEndpoint);
        }

        /// <summary>
        /// Both ids are required. The integration id is passed along with the gateway id it belongs
        /// under, in that order.
        /// </summary>
        public IAsyncData<IRestResponse> GetPanelIntegrationDetails(Guid sdKey, int gatewayId, int integrationId)
        {
            return new GetPanelIntegrationDetailsByIdRestQuery(sdKey, gatewayId, integrationId).Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetPanelIntegrationsList(Guid sdKey, int gatewayId)
        {
            return new GetPanelIntegrationsListByGatewayRestQuery(sdKey, gatewayId).Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetPanelUsers(Guid sdKey, int panelId)
        {
            return new GetPanelUsersByPanelRestQuery(sdKey, panelId).Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> AddPanel(Guid sdKey, PanelDTOAddEdit dto)
        {
            return new AddPanelRestCommand(sdKey, dto).Execute(apiEndpoint);
        }

        /// <summary>
        /// The component id and operation code are passed as plain ints in that order. Nothing here
        /// checks the code against the operations the queries return.
        /// </summary>
        public IAsyncData<IRestResponse> ExecuteActionPanelComponent(Guid sdKey, int panelcomponentId, int operationcode)
        {
            return new ExecuteActionPanelComponentRestCommand(sdKey, panelcomponentId, operationcode).Execute(apiEndpoint);
        }

        /// <summary>
        /// Add and update share the PanelDTOAddEdit type. Because no separate panel id is passed,
        /// the record an update targets must be carried in the DTO.
        /// </summary>
        public IAsyncData<IRestResponse> UpdatePanel(Guid sdKey, PanelDTOAddEdit dto)
        {
            return new UpdatePanelRestCommand(sdKey, dto).Execute(apiEndpoint);
        }

        /// <summary>
        /// Deletion takes only ids. Panel and component deletes are separate commands, so removing
        /// a panel here does not itself issue any component deletes.
        /// </summary>
        public IAsyncData<IRestResponse> DeletePanel(Guid sdKey, int panelId)
        {
            return new DeletePanelRestCommand(sdKey, panelId).Execute(apiEndpoint);
        }

        /// <summary>
        /// As with panels, the component to update is identified inside the DTO rather than by a
        /// separate id.
        /// </summary>
        public IAsyncData<IRestResponse> UpdatePanelComponent(Guid sdKey, PanelComponentDTO dto)
        {
            return new UpdatePanelComponentRestCommand(sdKey, dto).Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> DeletePanelComponent(Guid sdKey, int panelComponentId)
        {
            return new DeletePanelComponentRestCommand(sdKey, panelComponentId).Execute(apiEndpoint);
        }
    }
}
