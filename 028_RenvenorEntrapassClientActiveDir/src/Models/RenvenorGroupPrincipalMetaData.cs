using System;
using System.Linq;
using System.Xml.Linq;

namespace Renvenor.Entrapass.Client.ActiveDirectory.Models
{
    /// <summary>
    /// Parses one group-member metadata XML fragment into the member DN and its change and deletion
    /// times.
    /// </summary>
    public class RenvenorGroupPrincipalMetaData
    {
        private readonly string _objectDn;
        private readonly DateTime _dateChanged;
        private readonly DateTime _dateDeleted;

        public RenvenorGroupPrincipalMetaData(string xmlStringMetaData)
        {
            // Throws on malformed XML, and First throws if any of the three elements is missing.
            var xDoc = XElement.Parse(xmlStringMetaData);

            // gets the members distinguished name from the meta data
            _objectDn = xDoc.Elements().First(e => e.Name == ("pszObjectDn")).Value;
            var ftimeLastOriginatingChange = xDoc.Elements().First(e => e.Name == "ftimeLastOriginatingChange").Value;
            // The parsed time is converted to local time so it compares with other local times in
            // RenvenorUserPrincipal.
            _dateChanged = DateTime.Parse(ftimeLastOriginatingChange).ToLocalTime();

            var ftimeDeleted = xDoc.Elements().First(e => e.Name == "ftimeDeleted").Value;
            _dateDeleted = DateTime.Parse(ftimeDeleted).ToLocalTime();
        }

        public string UserDistinguishedName
        {
            get { return _objectDn; }
        }

        /// <summary>
        /// represents the last time any change was made to the 'group member'
        /// </summary>
        public DateTime ChangedFromGroupDateTime
        {
            get { return _dateChanged; }
        }

        /// <summary>
        /// represents the datetime the 'group member' was removed from the group
        /// </summary>
        public DateTime RemovedFromGroupDateTime
        {
            get { return _dateDeleted; }
        }
    }
}
