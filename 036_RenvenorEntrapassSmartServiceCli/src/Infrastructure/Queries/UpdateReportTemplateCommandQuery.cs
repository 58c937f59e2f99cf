/*
 * Sends a ReportTemplateDto as an XML PUT to the ReportTemplates endpoint for one id and returns
 * the service's command result.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;


namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class UpdateReportTemplateCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        #region Private Fields

        private readonly string id;

        private readonly ReportTemplateDto reportTemplate;

        #endregion

        #region Construction

        /// <summary>
        /// Both values are kept in readonly fields, so every call to ExecuteAsync sends the same id
        /// and the same template object.
        /// </summary>
        public UpdateReportTemplateCommandQuery(string id, ReportTemplateDto reportTemplate)
        {
            this.id = id;
            this.reportTemplate = reportTemplate;
        }

        #endregion

        #region Implementation of ICommandQuery

        /// <summary>
        /// The order is endpoint, id, session key, then the XML body. Because this method is not
        /// async, any exception thrown while building the query reaches the caller directly and not
        /// through the returned task.
        /// </summary>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("ReportTemplates")
                               .Id(id)
                               .SessionKey(sessionKey)
                               .PutXml(reportTemplate)
                               .ToQuery()
                               .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }

        #endregion
    }
}
