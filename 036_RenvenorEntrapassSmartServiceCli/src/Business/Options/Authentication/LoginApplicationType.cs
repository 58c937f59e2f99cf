/*
 * Enumerates login application types: EntraPassWeb 0, Ldap 1, GoInstall 2.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Options.Authentication
{
    public enum LoginApplicationType
    {
        EntraPassWeb,
        Ldap,
        GoInstall
    }
}
