/*
 * Deletes an enrollment keyed by MAC address. It appends the address as a second path segment
 * after "Enrollments", sends DELETE with the session key, and parses the reply as
 * ServiceCommandResultDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class DeleteEnrollmentCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string macAddress;
        public DeleteEnrollmentCommandQuery(string macAddress)
        {
            this.macAddress = macAddress;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // A null MAC address is replaced with an empty string before it reaches Endpoint, so
            // the builder never receives null for this segment.
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Enrollments")
                               .Endpoint(macAddress ?? "")
                               .SessionKey(sessionKey)
                               .Delete()
                               .ToQuery()
                               .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
