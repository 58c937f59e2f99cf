/*
 * Two group names exposed as public constants for callers outside this assembly.
 */
namespace Renvenor.Entrapass.Client.ActiveDirectory.Constants
{
    public static class LdapGroups
    {
        public const string Pelreria = "Pelreria";
        public const string Entrapass = "EntraPass";
    }
}
