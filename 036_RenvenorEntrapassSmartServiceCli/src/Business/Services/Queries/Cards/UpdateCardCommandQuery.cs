/*
 * Updates an existing card by sending the XML-serialized CardDto as a PUT to the Cards endpoint.
 * The request carries dto.Id in the path and the session key as sdkey, and the reply comes back as
 * an IntResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Cards {
  public class UpdateCardCommandQuery : ICommandQuery<IntResult> {
    private readonly ISystemBase system;
    private readonly CardDto dto;


    public UpdateCardCommandQuery(ISystemBase system, CardDto dto) {
      this.system = system;
      this.dto = dto;
    }


    public Task<IntResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken) {
      return QueryBuilder
        .Create(system.Uri)
        .Endpoint("Cards")
        .Id(dto.Id)
        .UrlParameter("sdkey", sessionKey)
        .PutXml(dto)
        .ToQuery()
        .SendAsync<IntResult>(cancellationToken);
    }
  }
}
