/*
 * Flags an operator as the LDAP interface account when its login name equals "LDAPInterface",
 * ignoring case. A null or empty login gives false.
 */
using System;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators;

namespace Renvenor.Entrapass.Web.UI.Helpers
{
    public static class OperatorLDAPHelper
    {
        public static bool IsLDAPInterface(this OperatorInfoModel op)
        {
            if (String.IsNullOrEmpty(op.OperatorLoginName))
            {
                return false;
            }
            return op.OperatorLoginName.Equals("LDAPInterface", StringComparison.OrdinalIgnoreCase);
        }
    }
}
