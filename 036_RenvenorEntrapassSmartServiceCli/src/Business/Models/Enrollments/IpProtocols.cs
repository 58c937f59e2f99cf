/*
 * Enumerates two IP protocols, UDP at 0 and TCP at 1, so TCP is not the default.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments
{
    public enum IPProtocols
    {
        UDP,
        TCP
    }
}
