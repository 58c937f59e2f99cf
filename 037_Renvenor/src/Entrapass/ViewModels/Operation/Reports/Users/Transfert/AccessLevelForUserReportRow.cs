/*
 * Holds one report row for an access level, with its site description and the secondary access
 * levels grouped under it.
 */
using System;
using System.Collections.Generic;
using Renvenor.Entrapass.Framework.Extensions;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Transfert
{
    public class AccessLevelForUserReportRow
    {
        public String SiteDescription { get; set; }
        public String AccessLevelDescription { get; set; }
        public List<SecondaryAccessLevelForUserReportRow> SecondaryAccessLevels { get; set; }
    }
}
