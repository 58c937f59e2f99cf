using System.Reactive.Linq;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Queries.Enrollment
{
    /// <summary>
    /// Loads one controller waiting for enrollment, with its full status, by its MAC address; a
    /// server error comes as the error.
    /// </summary>
    public class GetEnrollmentQuery
    {
        private readonly string macAddress;

        public GetEnrollmentQuery(RenvenorContext context, string macAddress)
        {
            Context = context;
            this.macAddress = macAddress;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<EnrollmentInfo> Execute()
        {
            return ServiceProvider.Instance.Resolve<IEnrollmentService>()
                .GetEnrollment(Context.Operator.SdKey, macAddress)
                .ErrorsAsExceptions()
                .OfType<EnrollmentDTO>()
                .Select(e => new EnrollmentInfo(e))
                .AsAsyncData();
        }
    }
}
