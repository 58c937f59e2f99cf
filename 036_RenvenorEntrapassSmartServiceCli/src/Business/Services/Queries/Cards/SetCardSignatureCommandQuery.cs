/*
 * Uploads a card signature image by POSTing the stream to CardSignatures. It follows the same
 * steps as the picture upload, with the length and the extension-derived picture format in the
 * URL. Only a numeric card id is supported here, and the stream is never disposed by this class.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Cards {
  public class SetCardSignatureCommandQuery : ICommandQuery<ServiceCommandResultInfo> {
    private readonly ISystemBase system;
    private readonly int cardId;
    private readonly Stream picture;
    private readonly string extension;


    public SetCardSignatureCommandQuery(ISystemBase system, int cardId, Stream picture, string extension) {
      this.system = system;
      this.cardId = cardId;
      this.picture = picture;
      this.extension = extension;
    }


    public Task<ServiceCommandResultInfo> ExecuteAsync(string sessionKey, CancellationToken cancellationToken) {
      return QueryBuilder
        .Create(system.Uri)
        .Endpoint("CardSignatures")
        .Id(cardId)
        .UrlParameter("sdkey", sessionKey)
        .UrlParameter("length", picture.Length)
        .UrlParameter("pictureType", PictureType.GetPictureFormat(extension))
        .Post(picture)
        .ToQuery()
        .SendAsync<ServiceCommandResultInfo>(cancellationToken);
    }
  }
}
