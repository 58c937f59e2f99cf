/*
 * Wraps a set of directory configurations, starting empty rather than null.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.Entities
{
    public class LdapConfigurations
    {
        public LdapConfigurations()
        {
            // LdapConfiguration overrides no equality, so the set removes only duplicate
            // references.
            Configurations = new HashSet<LdapConfiguration>();
        }

        public ICollection<LdapConfiguration> Configurations { get; set; }
    }
}
