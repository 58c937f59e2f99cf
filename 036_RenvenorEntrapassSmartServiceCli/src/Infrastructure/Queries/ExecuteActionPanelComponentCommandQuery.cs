/*
 * Runs an action on a panel component with a PUT request to the ExecuteActionPanelComponent
 * endpoint. The component and the action are given as URL parameters instead of through the Id
 * step, and the reply is read as a ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{

    public class ExecuteActionPanelComponentCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        /// <summary>
        /// These fields keep the same names as the URL parameters they fill.
        /// </summary>
        private readonly string PanelComponentID;
        private readonly string ActionValue;

        public ExecuteActionPanelComponentCommandQuery(string PanelComponentID, string ActionValue)
        {
            this.PanelComponentID = PanelComponentID;
            this.ActionValue = ActionValue;
        }
        
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The ActionValue string is used twice: once as a URL parameter, and once as the XML
            // body that PutXml sends in the PUT request.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ExecuteActionPanelComponent")
                .SessionKey(sessionKey)
                .UrlParameter("PanelComponentID", PanelComponentID)
                .UrlParameter("ActionValue", ActionValue)
                .PutXml(ActionValue)
                .ToQuery()
               .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
