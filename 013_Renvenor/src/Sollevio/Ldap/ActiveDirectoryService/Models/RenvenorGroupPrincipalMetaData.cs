/*
 * Parses an XML metadata string into a user's distinguished name and two local times for change
 * and deletion. All three values are read once in the constructor and cannot change afterwards.
 */
namespace Renvenor.Sollevio.Ldap.ActiveDirectoryService.Models
{
    using System;
    using System.Linq;
    using System.Xml.Linq;

    public class RenvenorGroupPrincipalMetaData
    {
        public RenvenorGroupPrincipalMetaData(string xmlStringMetaData)
        {
            var xeRoot = XElement.Parse(xmlStringMetaData);
            // First looks only at direct children of the root and throws InvalidOperationException
            // if no child has this name.
            this.UserDistinguishedName = xeRoot.Elements().First(e => e.Name == "pszObjectDn").Value;

            // User change date
            var dateChanged = xeRoot.Elements().First(e => e.Name == "ftimeLastOriginatingChange").Value;
            // DateTime.Parse follows the current culture, and ToLocalTime treats an
            // Unspecified-kind result as UTC.
            this.DateChanged = DateTime.Parse(dateChanged).ToLocalTime();

            // Date of user deletion (if is)
            var dateDeleted = xeRoot.Elements().First(e => e.Name == "ftimeDeleted").Value;
            // The deletion element is required too, so its absence throws.
            this.DateDeleted = DateTime.Parse(dateDeleted).ToLocalTime();
        }

        public string UserDistinguishedName { get; }

        /// <summary>
        /// Returns the same stored value as DateChanged.
        /// </summary>
        public DateTime ChangedFromGroupDateTime
        {
            get
            {
                return this.DateChanged;
            }
        }

        public DateTime RemovedFromGroupDateTime
        {
            get
            {
                return this.DateDeleted;
            }
        }

        public DateTime DateChanged { get; }

        public DateTime DateDeleted { get; }
    }
}
