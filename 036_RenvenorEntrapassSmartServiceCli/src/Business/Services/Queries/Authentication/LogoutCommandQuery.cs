/*
 * Ends a session by sending a GET to the Logout endpoint with the session key as sdkey, and
 * returns the service's ServiceCommandResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Authentication {
  public class LogoutCommandQuery : ICommandQuery<ServiceCommandResult> {
    private readonly ISystemBase system;


    public LogoutCommandQuery(ISystemBase system) {
      this.system = system;
    }

    public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken) {
      // With no session there is nothing to end, so OK is returned without contacting the service.
      // An empty string is not null and is still sent.
      if (sessionKey == null) {
        return Task.FromResult(ServiceCommandResult.OK);
      }
      return QueryBuilder
        .Create(system.Uri)
        .Endpoint("Logout")
        .UrlParameter("sdkey", sessionKey)
        .Get()
        .ToQuery()
        .SendAsync<ServiceCommandResult>(cancellationToken);
    }
  }
}
