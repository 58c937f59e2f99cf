/*
 * Holds one credential kind, Cstid, which is 0 and so also the enum's default value.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum CredentialTypes
    {
        Cstid = 0
    }
}
