/*
 * Reads the enrollment count with a GET to "EnrollmentCount", using only the session key, and
 * returns the reply parsed as IntResult. The instance holds no fields, so nothing in it changes
 * between calls.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetEnrollmentCountCommandQuery : ICommandQuery<IntResult>
    {
        public GetEnrollmentCountCommandQuery()
        {
        }

        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("EnrollmentCount")
                               .SessionKey(sessionKey)
                               .Get()
                               .ToQuery()
                               .SendAsync<IntResult>(cancellationToken);
        }
    }
}
