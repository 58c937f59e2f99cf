using System;
using System.DirectoryServices.AccountManagement;

namespace Renvenor.Entrapass.Client.ActiveDirectory.Filters
{
    public class RenvenorUserPrincipalSearchFilter : AdvancedFilters
    {
        /// <summary>
        /// This filter class allows the user to query the active directory for
        /// changes that have been made to the to the results without changing the
        /// actual search query.
        /// </summary>
        /// <remarks>
        /// The reason this has been extended is that the search filter in AdvancedFilters
        /// does check against the raw int64 for the date that is passed in and is not 
        /// expecting a DateTime.
        /// </remarks>
        /// <param name="p"></param>
        public RenvenorUserPrincipalSearchFilter(Principal p) : base(p)
        {
        }
        
        /// <summary>
        /// Formats the date as an LDAP generalized time string, e.g. 2015-03-09 14:05:30 becomes
        /// "20150309140530.0Z", so the filter compares against the directory's stored text form.
        /// </summary>
        public void DateModified(DateTime value, MatchType mt)
        {
            // format the WhenChanged date as a string to filter on...
            var dateModifiedString = value.ToUniversalTime().ToString("yyyyMMddHHmmss.0Z");
            // The value goes in as a string, so its time is read as UTC by the "Z" suffix; a local
            // DateTime passed in is converted to UTC first.
            AdvancedFilterSet("WhenChanged", dateModifiedString, typeof(string), mt);   
        }
    }
}
