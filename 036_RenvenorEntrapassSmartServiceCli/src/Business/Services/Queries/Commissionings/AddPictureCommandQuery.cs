/*
 * Uploads one picture for a component as raw bytes. The constructor only stores the values.
 * ExecuteAsync wraps the byte array in a MemoryStream, describes it with URL parameters (session
 * key, a fixed jpg type, byte count, reference and picture number) and posts the stream with an
 * application/octet-stream content type.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Commissionings
{
    public class AddPictureCommandQuery : ICommandQuery<bool>
    {
        private readonly ISystemBase system;
        private readonly int componentId;
        private readonly int referenceId;
        private readonly int pictureNumber;
        /// <summary>
        /// Stored by reference, so changes made to the array before execution change the bytes that
        /// are sent.
        /// </summary>
        private readonly byte[] picture;

        public AddPictureCommandQuery(ISystemBase system, int componentId, int referenceId, int pictureNumber, byte[] picture)
        {
            this.system = system;
            this.componentId = componentId;
            this.referenceId = referenceId;
            this.pictureNumber = pictureNumber;
            this.picture = picture;
        }

        /// <summary>
        /// Returns true once the awaited send completes; the string reply is discarded, so the
        /// returned value says nothing about its content.
        /// </summary>
        public async Task<bool> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            // The stream is disposed only after the awaited send finishes, because the await sits
            // inside the using block. A null picture makes the MemoryStream constructor throw
            // ArgumentNullException before anything is sent.
            using (var pictureStream = new MemoryStream(picture))
            {

                // The same picture.Length feeds both the length parameter and ContentLength, so a
                // 48213-byte array gives length=48213 and 48213 for ContentLength.
                await QueryBuilder.Create(system.Uri)
                    .Endpoint("CommissioningPictures")
                    .Id(componentId)
                    .UrlParameter("sdkey", sessionKey)
                    .UrlParameter("pictureType", "jpg")
                    .UrlParameter("length", picture.Length)
                    .UrlParameter("reference", referenceId)
                    .UrlParameter("picture", pictureNumber)
                    .ContentType("application/octet-stream")
                    .ContentLength(picture.Length)
                    .Post(pictureStream)
                    .ToQuery()
                    .SendAsync<string>(cancellationToken).ConfigureAwait(false);

                return true;
            }
        }
    }
}
