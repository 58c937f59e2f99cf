/*
 * Uploads a card picture by POSTing the stream's raw content to CardPictures. The service reads
 * the byte length from the URL and the picture format from PictureType.GetPictureFormat, which
 * maps the file extension. The card is named either by its numeric id or by an LDAP unique id plus
 * an Active Directory id. The stream belongs to the caller, and nothing here disposes it.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Cards {
  public class SetCardPictureCommandQuery : ICommandQuery<ServiceCommandResultInfo> {
    private readonly ISystemBase system;
    private readonly int cardId;
    private readonly Stream picture;
    private readonly string extension;
    private readonly Guid? ldapId;
    private readonly int? activeDirectoryId;


    public SetCardPictureCommandQuery(ISystemBase system, int cardId, Stream picture, string extension) {
      this.system = system;
      this.cardId = cardId;
      this.picture = picture;
      this.extension = extension;
    }


    /// <summary>
    /// This constructor leaves cardId at 0, so Id(0) goes into the request alongside the LDAP and
    /// Active Directory ids.
    /// </summary>
    public SetCardPictureCommandQuery(ISystemBase system, Guid ldapId, int activeDirectoryId, Stream picture, string extension) {
      this.system = system;
      this.ldapId = ldapId;
      this.activeDirectoryId = activeDirectoryId;
      this.picture = picture;
      this.extension = extension;
    }


    public Task<ServiceCommandResultInfo> ExecuteAsync(string sessionKey, CancellationToken cancellationToken) {
      return QueryBuilder
        .Create(system.Uri)
        .Endpoint("CardPictures")
        .Id(cardId)
        .UrlParameter("sdkey", sessionKey)
        .UrlParameter("length", picture.Length)
        .UrlParameter("pictureType", PictureType.GetPictureFormat(extension))
        .UrlParameter("activeDirectoryID", activeDirectoryId)
        .UrlParameter("LDAPUniqueID", ldapId)
        .Post(picture)
        .ToQuery()
        .SendAsync<ServiceCommandResultInfo>(cancellationToken);
    }
  }
}
