/*
 * Uploads a card signature image by posting the stream to the CardSignatures endpoint for cardId,
 * sending its length and a format from PictureType.GetPictureFormat(extension) as URL parameters;
 * it mirrors the cardId form of SetCardPictureCommandQuery.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class SetCardSignatureCommandQuery : ICommandQuery<ServiceCommandResultInfoDto>
    {
        private readonly int cardId;
        private readonly Stream picture;
        private readonly string extension;

        public SetCardSignatureCommandQuery(int cardId, Stream picture, string extension)
        {
            this.cardId = cardId;
            this.picture = picture;
            this.extension = extension;
        }

        public Task<ServiceCommandResultInfoDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("CardSignatures")
                .Id(cardId)
                .SessionKey(sessionKey)
                .UrlParameter("length", picture.Length)
                .UrlParameter("pictureType", PictureType.GetPictureFormat(extension))
                .Post(picture)
                .ToQuery().SendAsync<ServiceCommandResultInfoDto>(cancellationToken);
        }
    }
}
