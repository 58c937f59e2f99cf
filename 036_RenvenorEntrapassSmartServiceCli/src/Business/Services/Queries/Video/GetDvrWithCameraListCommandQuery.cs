/*
 * Lists DVRs together with their cameras as a DvrDetailsListDto by sending a GET to DVRsCameras,
 * with the session key as sdkey and the brand value as brand.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Video
{
    public class GetDvrWithCameraListCommandQuery : ICommandQuery<DvrDetailsListDto>
    {
        private readonly ISystemBase system;

        /// <summary>
        /// Sent unchanged as the brand URL parameter; this class does not interpret the number.
        /// </summary>
        private readonly int brandType;

        public GetDvrWithCameraListCommandQuery(ISystemBase system, int brandType)
        {
            this.system = system;
            this.brandType = brandType;
        }

        public Task<DvrDetailsListDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            var query = QueryBuilder.Create(system.Uri).Endpoint("DVRsCameras").UrlParameter("sdkey", sessionKey).UrlParameter("brand", brandType).Get().ToQuery();
            return query.SendAsync<DvrDetailsListDto>(cancellationToken);
        }
    }
}
