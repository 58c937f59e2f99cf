/*
 * Uploads a card picture by posting the stream to the CardPictures endpoint, sending the stream
 * length and a format taken from the file extension as URL parameters. Two constructors choose how
 * the card is identified: by cardId, or by an LDAP Guid with an Active Directory id.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class SetCardPictureCommandQuery : ICommandQuery<ServiceCommandResultInfoDto>
    {
        private readonly int cardId;
        private readonly Stream picture;
        private readonly string extension;
        private readonly Guid? ldapId;
        private readonly int? activeDirectoryId;

        public SetCardPictureCommandQuery(int cardId, Stream picture, string extension)
        {
            this.cardId = cardId;
            this.picture = picture;
            this.extension = extension;
        }

        /// <summary>
        /// This constructor leaves cardId at 0, and the other leaves ldapId and activeDirectoryId
        /// null; ExecuteAsync always passes all three values to the builder.
        /// </summary>
        public SetCardPictureCommandQuery(Guid ldapId, int activeDirectoryId, Stream picture, string extension)
        {
            this.ldapId = ldapId;
            this.activeDirectoryId = activeDirectoryId;
            this.picture = picture;
            this.extension = extension;
        }

        public Task<ServiceCommandResultInfoDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("CardPictures")
                .Id(cardId)
                .SessionKey(sessionKey)
                .UrlParameter("length", picture.Length)
                .UrlParameter("pictureType", PictureType.GetPictureFormat(extension))
                .UrlParameter("activeDirectoryID", activeDirectoryId)
                .UrlParameter("LDAPUniqueID", ldapId)
                .Post(picture)
                .ToQuery().SendAsync<ServiceCommandResultInfoDto>(cancellationToken);
        }
    }
}
