namespace Renvenor.Entrapass.Ldap
{
    using System;

    public class LdapContext
    {
        /// <summary>
        /// Lazy with a factory defaults to thread-safe creation, so concurrent first reads of
        /// Current still produce one instance.
        /// </summary>
        private static readonly Lazy<LdapContext> Instance = new Lazy<LdapContext>(() =>
        {
            return new LdapContext();
        });

        public static LdapContext Current
        {
            get
            {
                return Instance.Value;
            }
        }
    }
}
