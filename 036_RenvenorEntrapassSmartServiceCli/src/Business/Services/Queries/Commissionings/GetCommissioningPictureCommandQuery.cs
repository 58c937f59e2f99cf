/*
 * Downloads one stored picture of a component. It issues a Get to CommissioningPictures with the
 * component id as the path id and sdkey, reference and picture number as URL parameters, and
 * deserializes the reply into a CommissioningPictureDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Commissionings
{
    public class GetCommissioningPictureCommandQuery : ICommandQuery<CommissioningPictureDto>
    {
        private readonly ISystemBase system;
        private readonly int componentId;
        private readonly int? referenceId;
        private readonly int pictureNumber;

        public GetCommissioningPictureCommandQuery(ISystemBase system, int componentId, int? referenceId, int pictureNumber)
        {
            this.system = system;
            this.componentId = componentId;
            this.referenceId = referenceId;
            this.pictureNumber = pictureNumber;
        }

        /// <summary>
        /// Unlike the commissioning list query, this passes the nullable reference straight to
        /// UrlParameter, with no 0 substitution and no HasValue condition. How a null reference is
        /// written therefore depends on that overload.
        /// </summary>
        public Task<CommissioningPictureDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            return 
                QueryBuilder.Create(system.Uri)
                    .Endpoint("CommissioningPictures")
                    .Id(componentId)
                    .UrlParameter("sdkey", sessionKey)
                    .UrlParameter("reference", referenceId)
                    .UrlParameter("picture", pictureNumber)
                    .Get()
                    .ToQuery()
                    .SendAsync<CommissioningPictureDto>(cancellationToken);
        }
    }
}
