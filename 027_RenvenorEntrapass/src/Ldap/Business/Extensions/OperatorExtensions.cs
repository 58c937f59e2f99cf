/*
 * Maps an operator entity to the LDAP identity model used by the LDAP business layer.
 */
namespace Renvenor.Entrapass.Ldap.Business.Extensions
{
    using Renvenor.Entrapass.Entities;
    using Renvenor.Entrapass.Ldap.Business.Models;

    public static class OperatorExtensions
    {
        #region Public Methods and Operators

        /// <summary>
        /// Copies user name, web colour and logo version from the operator and takes the login name
        /// from the caller. The identity is valid unless isValid is passed as false, and account
        /// settings are applied after construction.
        /// </summary>
        public static EntrapassLdapIdentity ToEntrapassLdapIdentity(this Operator op, string loginName, bool isValid = true)
        {
            var identity = new EntrapassLdapIdentity
                           {
                               LoginName = loginName,
                               IsValid = isValid,
                               UserName = op.UserName,
                               WebDefaultColor = op.WebDefaultColor,
                               WebLogoVersion = op.WebLogoVersion
                           };

            identity.SetAccountSettings(op.AccountSettings);
            return identity;
        }

        #endregion
    }
}
