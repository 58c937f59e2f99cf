/*
 * Deletes a card by sending a DELETE to the Cards endpoint, which returns a ServiceCommandResult.
 * The card can be named either by its numeric id or by an LDAP unique id together with an Active
 * Directory id. ExecuteAsync always passes all three identifiers to the builder, and the ones the
 * chosen constructor did not set stay at their defaults.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Cards {
  public class DeleteCardCommandQuery : ICommandQuery<ServiceCommandResult> {
    private readonly ISystemBase system;
    private readonly int cardId;
    private readonly Guid? ldapId;
    private readonly int? activeDirectoryId;

    public DeleteCardCommandQuery(ISystemBase system, int cardId) {
      this.system = system;
      this.cardId = cardId;
    }


    /// <summary>
    /// This constructor leaves cardId at 0, so Id(0) goes into the request alongside the LDAP and
    /// Active Directory ids.
    /// </summary>
    public DeleteCardCommandQuery(ISystemBase system, Guid ldapId, int activeDirectoryId) {
      this.system = system;
      this.ldapId = ldapId;
      this.activeDirectoryId = activeDirectoryId;
    }


    public Task<ServiceCommandResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken) {
      return QueryBuilder
        .Create(system.Uri)
        .Endpoint("Cards")
        .Id(cardId)
        .UrlParameter("sdkey", sessionKey)
        .UrlParameter("activeDirectoryID", activeDirectoryId)
        .UrlParameter("LDAPUniqueID", ldapId)
        .Delete()
        .ToQuery()
        .SendAsync<ServiceCommandResult>(cancellationToken);
    }
  }
}
