/*
 * Two group name constants; Entrapass holds the mixed-case text EntraPass.
 */
namespace Renvenor.Entrapass.Ldap.ActiveDirectoryService.Constants
{
	public static class LdapGroups
	{
		public const string Pelreria = "Pelreria";
		public const string Entrapass = "EntraPass";
	}
}
