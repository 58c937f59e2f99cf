/*
 * Fetches one device association: ExecuteAsync puts the id in the DeviceAssociations path, adds
 * the session key as sdkey, issues a Get and deserializes the reply into a DeviceAssociationDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.DeviceAssociations
{
    public class GetDeviceAssociationCommandQuery : ICommandQuery<DeviceAssociationDto>
    {
        private readonly ISystemBase system;
        private readonly int associationId;

        public GetDeviceAssociationCommandQuery(ISystemBase system, int associationId)
        {
            this.system = system;
            this.associationId = associationId;
        }

        /// <summary>
        /// The returned DTO carries its Id, so it can be edited and passed straight to the update
        /// query, which reuses that Id in the path.
        /// </summary>
        public Task<DeviceAssociationDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
             return QueryBuilder.Create(this.system.Uri)
                .Endpoint("DeviceAssociations")
                .Id(associationId)
                .UrlParameter("sdkey", sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<DeviceAssociationDto>(cancellationToken);    
        }
    }
}
