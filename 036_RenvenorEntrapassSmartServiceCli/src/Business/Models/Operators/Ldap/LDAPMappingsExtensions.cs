/*
 * Converts LDAPMappings values to and from their string form, mapping null or empty to null in
 * both directions.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Operators.Ldap
{
    public static class LDAPMappingsExtensions
    {
        public static LDAPMappings? From(string ldapFieldMapping)
        {
            if (string.IsNullOrEmpty(ldapFieldMapping))
            {
                return null;
            }

            return ldapFieldMapping.ToEnum<LDAPMappings>();
        }

        public static string To(this LDAPMappings? ldapMapping)
        {
            if (ldapMapping == null)
            {
                return null;
            }

            // Writes the enum's integer value culture-invariantly; for example, a member with
            // value 3 becomes "3".
            return ((int)ldapMapping).ToStringInvariant();
        }
    }
}
