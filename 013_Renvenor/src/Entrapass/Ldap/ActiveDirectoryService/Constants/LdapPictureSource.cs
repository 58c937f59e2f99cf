/*
 * All-lowercase forms of the jpegPhoto and thumbnailPhoto attribute names.
 */
namespace Renvenor.Entrapass.Ldap.ActiveDirectoryService.Constants
{
	public static class LdapPictureSource
	{
		public const string Jpeg = "jpegphoto";
		public const string Thumbnail = "thumbnailphoto";
	}
}
