/*
 * Lists reader templates from the ReaderTemplatesEXT endpoint with a session-keyed GET, optionally
 * asking for extra fields, and returns them as ArrayOfLightComponentOfReaderTemplateDto.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetReaderTemplatesEXTCommandQuery : ICommandQuery<ArrayOfLightComponentOfReaderTemplateDto>
    {
        private readonly ListOptions options;

        public GetReaderTemplatesEXTCommandQuery(ListOptions options)
        {
            this.options = options;
        }

        public Task<ArrayOfLightComponentOfReaderTemplateDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The options argument must be non-null. The value argument is evaluated before the
            // call, so the null guard produces an empty string instead of throwing. The condition
            // lambda ties the inclusion of extraFields to ExtraFields being non-null. For example,
            // fields A and B give the joined value A,B.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ReaderTemplatesEXT")
                .SessionKey(sessionKey)
                .UrlParameter("extraFields", options.ExtraFields != null ? string.Join(",", options.ExtraFields) : string.Empty, condition: () => options.ExtraFields != null)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfReaderTemplateDto>(cancellationToken);
        }
    }
}
