/*
 * String constants for registry lookups; the value of each constant is the same as its own
 * identifier.
 */
namespace Renvenor.Entrapass.Ldap.Business.Constants
{
    public static class RegistryConstants
    {
        public const string GE64Bits = "GE64Bits";
        public const string GE32Bits = "GE32Bits";
        public const string CE64Bits = "CE64Bits";
        public const string CE32Bits = "CE32Bits";

        public const string RegKeyName = "RegKeyName";
    }
}
