/*
 * Fetches a single enrollment by MAC address. The address becomes a path segment after
 * "Enrollments", a null address is sent as an empty segment, and the GET reply is parsed as
 * EnrollmentDto. GetEnrollmentListCommandQuery reads the same base path without the segment as
 * EnrollmentListDto.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetEnrollmentItemCommandQuery : ICommandQuery<EnrollmentDto>
    {
        private readonly string macAddress;
        public GetEnrollmentItemCommandQuery(string macAddress)
        {
            this.macAddress = macAddress;
        }

        public Task<EnrollmentDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Enrollments")
                               .Endpoint(macAddress ?? "")
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<EnrollmentDto>(cancellationToken);
        }
    }
}
