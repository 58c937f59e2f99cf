/*
 * Sends an operator record back to the server: a PUT to OperatorInfos with the record's id in the
 * path, the session key as sdkey and the DTO as the XML body, answered by an IntResult.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Operators
{
    public class UpdateOperatorInfoCommandQuery : ICommandQuery<IntResult>
    {
        private readonly ISystemBase system;
        private readonly OperatorInfoDto dto;

        public UpdateOperatorInfoCommandQuery(ISystemBase system, OperatorInfoDto dto)
        {
            this.system = system;
            this.dto = dto;
        }

        public Task<IntResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("OperatorInfos")
                .Id(dto.Id.GetValueOrDefault(0))
                .UrlParameter("sdkey", sessionKey)
                .PutXml(dto)
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
