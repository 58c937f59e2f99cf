/*
 * Collects the LDAP attribute names that RenvenorUserPrincipal looks up in its property
 * collections, so each lookup uses one shared spelling per attribute.
 */
using System.Runtime.CompilerServices;

namespace Renvenor.Entrapass.Client.ActiveDirectory.Constants
{
    internal static class LdapAttributes
    {
        internal const string DisplayName = "displayName";
        internal const string SamAccountName = "sAMAccountName";
        internal const string UserPrincipalName = "userPrincipalName";
        internal const string UserAccountControl = "userAccountControl";
        /// <summary>
        /// Read as a large integer and turned into a date through ADDateTime; zero gives null.
        /// </summary>
        internal const string PwdLastSet = "pwdLastSet";
        internal const string LockoutThreshold = "lockoutThreshold";
        internal const string MaxPwdAge = "maxPwdAge";
        internal const string AccountExpires = "accountExpires";
        internal const string Mail = "mail";
        internal const string ObjectGuid = "objectGUID";
        internal const string MemberOf = "memberOf";
        internal const string ThumbnailPhoto = "thumbnailPhoto";
        internal const string JpegPhoto = "jpegPhoto";
        internal const string IsDeleted = "isDeleted";
        internal const string WhenChanged = "whenChanged";
        internal const string Name = "name";
        /// <summary>
        /// Same names as the XML elements RenvenorGroupPrincipalMetaData reads, though that class
        /// uses its own literals.
        /// </summary>
        internal const string FtimeChanged = "ftimeLastOriginatingChange";
        internal const string FtimeDeleted = "ftimeDeleted";
        internal const string PszObjectDn = "pszObjectDn";

        /// <summary>
        /// Equality in DistinguishedNameComparer rests on this value, compared with invariant
        /// culture.
        /// </summary>
        internal const string DistinguishedName = "distinguishedName";
    }
}
