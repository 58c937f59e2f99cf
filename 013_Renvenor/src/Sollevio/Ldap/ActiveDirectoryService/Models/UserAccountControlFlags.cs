/*
 * Tests single bits of an operator's nullable UserAccountControl value and treats null as no flags
 * set.
 */
namespace Renvenor.Entrapass.Ldap.ActiveDirectoryService.Models
{
    using System;
    using Renvenor.Entrapass.Client.ActiveDirectory.Models;

    public static class UserAccountControlFlags
    {
        /// <summary>
        /// 65536 is 0x10000, so And-ing with it gives either 0 or 65536, which Convert.ToBoolean
        /// turns into false or true.
        /// </summary>
        internal const int DontExpirePassword = 65536;

        internal const int AccountDisable = 0x2;

        public static bool ContainsDontExpirePasswordFlag(LdapOperator ldapOperator)
        {
            if (ldapOperator.UserAccountControl != null)
            {
                return Convert.ToBoolean(ldapOperator.UserAccountControl.Value & DontExpirePassword);
            }

            return false;
        }

        public static bool ContainsAccountDisableFlag(LdapOperator ldapOperator)
        {
            if (ldapOperator.UserAccountControl != null)
            {
                return Convert.ToBoolean(ldapOperator.UserAccountControl.Value & AccountDisable);
            }

            return false;
        }
    }
}
