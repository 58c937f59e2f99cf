/*
 * Result of an access decision; zero, the default, is Denied.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum AccessType
    {
        Denied = 0,
        Permitted = 1
    }
}
