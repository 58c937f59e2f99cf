/*
 * Asks IEnrollmentService for the enrollment list and maps each EnrollmentDTO to an
 * EnrollmentInfo. OfType<EnrollmentListDTO> drops a response of any other type instead of failing,
 * so such a reply produces no list at all. A null Items array produces an empty list. AsAsyncData
 * wraps the result to fit the IAsyncData return type.
 */
using System.Collections.Generic;
using System.Linq;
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
    /// Loads the controllers waiting for enrollment; a server error comes as the error.
    /// </summary>
    public class GetEnrollmentListQuery
    {
        public GetEnrollmentListQuery(RenvenorContext context)
        {
            Context = context;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IEnumerable<EnrollmentInfo>> Execute()
        {
            return ServiceProvider.Instance.Resolve<IEnrollmentService>()
                .GetEnrollmentList(Context.Operator.SdKey)
                .ErrorsAsExceptions()
                .OfType<EnrollmentListDTO>()
                .Select(list => (list.Items ?? new EnrollmentDTO[0]).Select(e => new EnrollmentInfo(e)).ToList().AsEnumerable())
                .AsAsyncData();
        }
    }
}
