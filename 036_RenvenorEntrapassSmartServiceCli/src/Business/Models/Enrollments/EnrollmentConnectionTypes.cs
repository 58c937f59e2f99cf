/*
 * Enumerates enrollment connection types by position, NotDetected 0 through IP 3.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments
{
    public enum EnrollmentConnectionTypes
    {
        NotDetected,
        RS485,
        RS232,
        IP
    }
}
