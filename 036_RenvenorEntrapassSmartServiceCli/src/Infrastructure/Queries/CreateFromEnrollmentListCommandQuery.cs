/*
 * Submits an enrollment controller description as the body of a POST to "Enrollments", with the
 * session key, and returns the reply parsed as IntResult. XmlSerializer writes the DTO's string
 * fields only when they are non-null, through their ShouldSerialize methods. Its three Int32 ids
 * are always sent, even when left at 0.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class CreateFromEnrollmentListCommandQuery : ICommandQuery<IntResult>
    {
        private readonly EnrollmentControllerDto enrollmentController;
        public CreateFromEnrollmentListCommandQuery(EnrollmentControllerDto enrollmentController)
        {
            this.enrollmentController = enrollmentController;
        }

        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Enrollments")
                               .SessionKey(sessionKey)
                               .PostXml(enrollmentController)
                               .ToQuery()
                               .SendAsync<IntResult>(cancellationToken);
        }
    }
}
