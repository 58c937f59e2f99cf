using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Enrollments
{
    /// <summary>
    ///    Get enrollment list command.
    /// </summary>
    public class GetEnrollmentListCommandQuery : ICommandQuery<EnrollmentListDto>
    {
        /// <summary>
        ///    System instance.
        /// </summary>
        private readonly ISystemBase system;

        /// <summary>
        ///    Initializes a new instance of the <see cref="GetEnrollmentListCommandQuery" /> class.
        /// </summary>
        public GetEnrollmentListCommandQuery(ISystemBase system)
        {
            // Only the system is kept, and it is not checked for null.
            this.system = system;
        }

        /// <summary>
        ///    Execute query asynchronously.
        /// </summary>
        /// <param name="sessionKey">Token string.</param>
        /// <param name="cancellationToken">Cancel token.</param>
        public Task<EnrollmentListDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            // Takes no filter. The reply maps to EnrollmentListDto, whose Enrollment elements fill
            // Items directly with no wrapper element.
            return this.system.Uri
                .Create()
                .Endpoint("Enrollments")
                .UrlParameter("sdkey", sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<EnrollmentListDto>(cancellationToken);
        }
    }
}
