/*
 * Reads all enrollments with a GET to "Enrollments" and the session key, parsing the reply into
 * EnrollmentListDto, whose Items array holds one EnrollmentDto per Enrollment element. Per-item
 * reads and deletes append a MAC address to this same path.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetEnrollmentListCommandQuery : ICommandQuery<EnrollmentListDto>
    {
        public GetEnrollmentListCommandQuery()
        {
        }

        public Task<EnrollmentListDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Enrollments")
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<EnrollmentListDto>(cancellationToken);
        }
    }
}
