/*
 * Attribute name strings for Active Directory LDAP entries, gathered as constants. LDAP matches
 * attribute names case-insensitively, so the mixed casing of these values does not affect lookups.
 */
namespace Renvenor.Entrapass.Ldap.ActiveDirectoryService.Constants
{
	public static class LdapAttributes
	{
		public const string DisplayName = "displayName";
		public const string SamAccountName = "sAMAccountName";
		public const string UserPrincipalName = "userPrincipalName";
		public const string UserAccountControl = "userAccountControl";
		/// <summary>
		/// pwdLastSet, maxPwdAge and accountExpires hold 64-bit large integers in the directory.
		/// </summary>
		public const string PwdLastSet = "pwdLastSet";
		public const string LockoutThreshold = "lockoutThreshold";
		public const string MaxPwdAge = "maxPwdAge";
		public const string AccountExpires = "accountExpires";
		public const string Mail = "mail";
		public const string ObjectGuid = "objectGUID";
		public const string MemberOf = "memberOf";
		public const string ThumbnailPhoto = "thumbnailPhoto";
		public const string JpegPhoto = "jpegPhoto";
		public const string IsDeleted = "isDeleted";
		public const string WhenChanged = "whenChanged";
		public const string Name = "name";
		/// <summary>
		/// From here the constant names differ from their values; for example, FtimeChanged holds
		/// ftimeLastOriginatingChange.
		/// </summary>
		public const string FtimeChanged = "ftimeLastOriginatingChange";
		public const string FtimeDeleted = "ftimeDeleted";
		public const string PszObjectDn = "pszObjectDn";
		public const string DistinguishedName = "distinguishedName";
		public const string UsnChanged = "uSNChanged";
		public const string UsnCreated = "uSNCreated";
	}
}
