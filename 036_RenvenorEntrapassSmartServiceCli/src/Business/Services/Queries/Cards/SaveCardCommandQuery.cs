/*
 * Sends a card to the ImportCards endpoint as a PUT whose body is the XML-serialized CardDto, with
 * dto.Id in the path and the session key as sdkey. The service's integer reply comes back as an
 * IntResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Cards {
  public class SaveCardCommandQuery : ICommandQuery<IntResult> {
    private readonly ISystemBase system;
    private readonly CardDto dto;


    public SaveCardCommandQuery(ISystemBase system, CardDto dto) {
      this.system = system;
      this.dto = dto;
    }


    /// <summary>
    /// dto is read only here, so the request carries the values it holds at execution time rather
    /// than at construction.
    /// </summary>
    public Task<IntResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken) {
      return QueryBuilder
        .Create(system.Uri)
        .Endpoint("ImportCards")
        .Id(dto.Id)
        .UrlParameter("sdkey", sessionKey)
        .PutXml(dto)
        .ToQuery()
        .SendAsync<IntResult>(cancellationToken);
    }
  }
}
