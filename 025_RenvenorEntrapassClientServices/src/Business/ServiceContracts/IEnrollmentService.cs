/*
 * Contract for enrollments, keyed by macAddress for get and delete. Add sends an
 * EnrollmentCreationDTO, and a count call is separate from the list.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IEnrollmentService
    {
        IAsyncData<IRestResponse> GetEnrollmentCount(Guid sdKey);

        IAsyncData<IRestResponse> GetEnrollmentList(Guid sdKey);

        IAsyncData<IRestResponse> GetEnrollment(Guid sdKey, string macAddress);

        IAsyncData<IRestResponse> DeleteEnrollment(Guid sdKey, string macAddress);

        IAsyncData<IRestResponse> AddEnrollment(Guid sdKey, EnrollmentCreationDTO dto);
    }
}
