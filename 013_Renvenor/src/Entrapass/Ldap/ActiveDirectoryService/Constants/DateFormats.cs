/*
 * Custom DateTime pattern running from year to seconds, followed by the literal text .0Z.
 */
namespace Renvenor.Entrapass.Ldap.ActiveDirectoryService.Constants
{
	internal static class DateFormats
	{
		public const string WhenChangedDateFormat = "yyyyMMddHHmmss.0Z";
	}
}
