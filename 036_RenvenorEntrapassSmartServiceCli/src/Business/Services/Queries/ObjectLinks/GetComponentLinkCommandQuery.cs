/*
 * Fetches the link rows of one component. It builds a GET on the Links endpoint of the system's
 * URI, with the component id in the path and the session key as the sdkey parameter, and reads the
 * reply as ArrayOfSmartLinkDataRowDto.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.ObjectLinks
{
    public class GetComponentLinkCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        private readonly ISystemBase system;
        private readonly int componentId;

        public GetComponentLinkCommandQuery(ISystemBase system, int componentId)
        {
            this.system = system;
            this.componentId = componentId;
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Links")
                .Id(componentId)
                .UrlParameter("sdkey", sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
