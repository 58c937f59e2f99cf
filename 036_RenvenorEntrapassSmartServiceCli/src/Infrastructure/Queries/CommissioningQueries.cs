/*
 * Builds requests to the service's commissioning endpoints and declares the XML wrapper for a list
 * of commissioning records. Each command-query class stores its arguments in readonly fields in
 * the constructor. Only when ExecuteAsync runs does it build the request from system.Uri: it names
 * an endpoint, optionally adds an id, then the caller's session key and either URL parameters or
 * an XML body. It then calls ToQuery and sends the request, reading the reply as the declared
 * result type. The session key is never stored but passed to each ExecuteAsync call, so one
 * instance can be executed under different sessions.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Commissionings", IsNullable = false, Namespace = "")]
    public class CommissioningsDto
    {
        /// <summary>
        /// Because this is XmlElement rather than XmlArray, each Commissioning element sits
        /// directly under the Commissionings root with no wrapper element around the list.
        /// </summary>
        [XmlElement(ElementName = "Commissioning", IsNullable = false, Namespace = "")]
        public CommissioningDto[] Items { get; set; }
    }
}

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetCommissioningPictureCommandQuery : ICommandQuery<CommandResultDto>
    {
        private readonly int id;
        private readonly string reference;
        private readonly string picture;

        public GetCommissioningPictureCommandQuery(int id, string reference, string picture)
        {
            this.id = id;
            this.reference = reference;
            this.picture = picture;
        }

        /// <summary>
        /// The numeric id goes into the path through Id, while reference and picture travel as URL
        /// parameters on a GET; the reply is read as a CommandResultDto.
        /// </summary>
        public Task<CommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return system.Uri
                .Endpoint("CommissioningPictures")
                .Id(id)
                .SessionKey(sessionKey)
                .UrlParameter("reference", reference)
                .UrlParameter("picture", picture)
                .Get()
                .ToQuery()
                .SendAsync<CommandResultDto>(cancellationToken);
        }
    }

    public class GetCommissioningReportTemplatesCommandQuery : ICommandQuery<CommissioningReportTemplatesDto>
    {
        public GetCommissioningReportTemplatesCommandQuery() { }
        /// <summary>
        /// Takes no arguments, so the request carries only the endpoint name and the session key.
        /// </summary>
        public Task<CommissioningReportTemplatesDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return system.Uri
                .Endpoint("CommissioningReportTemplates")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<CommissioningReportTemplatesDto>(cancellationToken);
        }
    }

    public class GetCommissioningsCommandQuery : ICommandQuery<CommissioningsDto>
    {
        private readonly string componentID;
        private readonly string reference;
        
        public GetCommissioningsCommandQuery(string componentID, string reference)
        {
            this.componentID = componentID;
            this.reference = reference;
        }

        public Task<CommissioningsDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return system.Uri
                .Endpoint("Commissionings")
                .SessionKey(sessionKey)
                .UrlParameter("componentID", componentID)
                .UrlParameter("reference", reference)
                .Get()
                .ToQuery()
                .SendAsync<CommissioningsDto>(cancellationToken);
        }
    }

    public class ReportCommissioningCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string destinationEmail;
        private readonly int reportTemplateId;
        private readonly IEnumerable<int> componentIds;

        /// <summary>
        /// componentIds is kept as given and is not copied, so a lazy or later-changed sequence is
        /// read only when ExecuteAsync runs.
        /// </summary>
        public ReportCommissioningCommandQuery(string destinationEmail, int reportTemplateId, IEnumerable<int> componentIds)
        {
            this.destinationEmail = destinationEmail;
            this.reportTemplateId = reportTemplateId;
            this.componentIds = componentIds;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The template id is sent under the name reportTemplate. The ids are joined with
            // commas, so 3, 7 and 12 become "3,7,12" and an empty sequence becomes an empty
            // string. A null sequence makes string.Join throw ArgumentNullException before any
            // request is sent.
            return system.Uri
                .Endpoint("ReportCommissioning")
                .SessionKey(sessionKey)
                .UrlParameter("destinationEmail", destinationEmail)
                .UrlParameter("reportTemplate", reportTemplateId)
                .UrlParameter("componentIDs", string.Join(",", componentIds))
                .Get()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }

    public class UpdateCommissioningCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;
        private readonly CommissioningDto commissioning;

        public UpdateCommissioningCommandQuery(string id, CommissioningDto commissioning)
        {
            this.id = id;
            this.commissioning = commissioning;
        }

        /// <summary>
        /// The commissioning record goes in the XML body of a PUT, with the string id in the path.
        /// This is the same Commissionings endpoint that GetCommissioningsCommandQuery reads with
        /// GET.
        /// </summary>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return system.Uri
                .Endpoint("Commissionings")
                .Id(id)
                .SessionKey(sessionKey)
                .PutXml(commissioning)
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
