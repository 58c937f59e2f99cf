/*
 * Enumerates enrollment types: Unknown 0, KTenroll 1, UnknownMacAddress 2.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments
{
    public enum EnrollTypes
    {
        Unknown,
        KTenroll,
        UnknownMacAddress
    }
}
