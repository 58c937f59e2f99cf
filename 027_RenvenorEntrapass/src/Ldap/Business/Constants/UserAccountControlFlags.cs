/*
 * Bit masks for testing an Active Directory userAccountControl value.
 */
namespace Renvenor.Entrapass.Ldap.Business.Constants
{
    internal static class UserAccountControlFlags
    {
        internal const int ACCOUNTDISABLE = 0x0002;
        internal const int DONT_EXPIRE_PASSWORD = 0x10000;
    }
}
