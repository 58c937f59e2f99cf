/*
 * Runs a panel component action that is picked out by field names and values, using a PUT request
 * to the ExecuteByNamePanelComponent endpoint. All five values from the constructor become URL
 * parameters, and the last one is also sent as the XML body. The reply is read back as a
 * ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{

    public class ExecuteByNamePanelComponentCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        /// <summary>
        /// The five fields are stored exactly as the constructor gets them, with no checks. Each
        /// one is later sent as the URL parameter that has the same name.
        /// </summary>
        private readonly string actionField;
        private readonly string parameterField;
        private readonly string parameterValue;
        private readonly string extraParameterField;
        private readonly string extraParameterValue;

        public ExecuteByNamePanelComponentCommandQuery(string actionField, string parameterField, string parameterValue, string extraParameterField, string extraParameterValue)
        {
            this.actionField = actionField;
            this.parameterField = parameterField;
            this.parameterValue = parameterValue;
            this.extraParameterField = extraParameterField;
            this.extraParameterValue = extraParameterValue;
        }
        
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The parameters are added in the order the constructor takes them.
            // extraParameterValue goes into the request twice, as its own URL parameter and as the
            // XML body passed to PutXml.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ExecuteByNamePanelComponent")
                .SessionKey(sessionKey)
                .UrlParameter("actionField", actionField)
                .UrlParameter("parameterField", parameterField)
                .UrlParameter("parameterValue", parameterValue)
                .UrlParameter("extraParameterField", extraParameterField)
                .UrlParameter("extraParameterValue", extraParameterValue)
                .PutXml(extraParameterValue)
                .ToQuery()
               .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
