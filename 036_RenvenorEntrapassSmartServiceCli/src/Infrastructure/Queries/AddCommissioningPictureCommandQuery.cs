/*
 * Uploads a commissioning picture by posting the raw stream to the CommissioningPictures endpoint
 * for the given id, with reference, length and pictureType passed as URL parameters, and returns a
 * ServiceCommandResultInfoDto.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AddCommissioningPictureCommandQuery : ICommandQuery<ServiceCommandResultInfoDto>
    {
        private readonly string id;
        private readonly string reference;
        /// <summary>
        /// length is text from the caller, and nothing here derives it from the stream, unlike
        /// SetCardPictureCommandQuery, which reads picture.Length itself.
        /// </summary>
        private readonly string length;
        private readonly string pictureType;
        /// <summary>
        /// The stream is posted as given; this class neither rewinds nor disposes it, so its
        /// position and lifetime stay with the caller.
        /// </summary>
        private readonly Stream stream;

        public AddCommissioningPictureCommandQuery(string id, string reference, string length, string pictureType, Stream stream)
        {
            this.id = id;
            this.reference = reference;
            this.length = length;
            this.pictureType = pictureType;
            this.stream = stream;
        }

        public Task<ServiceCommandResultInfoDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("CommissioningPictures")
                .Id(id)
                .SessionKey(sessionKey)
                .UrlParameter("reference", reference)
                .UrlParameter("length", length)
                .UrlParameter("pictureType", pictureType)
                .Post(stream)
                .ToQuery().SendAsync<ServiceCommandResultInfoDto>(cancellationToken);
        }
    }
}
