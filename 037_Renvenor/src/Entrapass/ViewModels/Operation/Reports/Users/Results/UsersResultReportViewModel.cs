/*
 * Holds the result rows of the user list report, passing the rows and extended field configuration
 * to the base class. It also stores the filter description text it is given. From the rows it
 * derives, for each site position, the largest number of secondary access levels any user has at
 * that position.
 */
using System.Linq;
using System.Reactive.Linq;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Transfert;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Results {
    public class UsersResultReportViewModel : ReportResultWithConfiguration<UserReportRow> {
        #region Properties

        public int[] MaxSecondaryAccessLevelBySite {
            get { return GetValue(() => MaxSecondaryAccessLevelBySite, () => null); }
            set { SetValue(() => MaxSecondaryAccessLevelBySite, value); }
        }
        public string FilterDetails {
            get { return GetValue(() => FilterDetails, () => null); }
            set { SetValue(() => FilterDetails, value); }
        }

        #endregion

        #region Constructor

        public UsersResultReportViewModel(System.Collections.Generic.List<UserReportRow> cards, string extendedFields, string filterDetails)
            : base(cards, extendedFields) {
            FilterDetails = filterDetails;
            var users = cards.Where(x => x.SiteAccessLevels != null).ToList();
            if (users.Any()) {
                var accessLevels = new System.Collections.Generic.List<int>();

                // j is the longest site list among users. Example: user A has sites with 3 and 1
                // secondary levels and user B has one site with 2. Then j = 2, position 0 gives
                // max(3, 2) = 3, and position 1 gives max(1, 0) = 1, so the result is [3, 1].
                int j = users.Max(x => x.SiteAccessLevels.Count());
                for (int i = 0; i < j; i++) {
                    int max = users.Max(x => {
                        // ElementAtOrDefault returns null once i passes the end of a shorter site
                        // list, and that null is counted as 0 instead of throwing.
                        var secondaryAccessLevel = x.SiteAccessLevels.ElementAtOrDefault(i);
                        return secondaryAccessLevel == null || secondaryAccessLevel.SecondaryAccessLevels == null ? 0 : secondaryAccessLevel.SecondaryAccessLevels.Count;
                    });
                    accessLevels.Add(max);
                }

                MaxSecondaryAccessLevelBySite = accessLevels.ToArray();
            } else {
                // When no row has site access levels, an empty array is stored rather than leaving
                // the property null.
                MaxSecondaryAccessLevelBySite = new int[0];
            }
        }

        #endregion

        #region Overridden members

        /// <summary>
        /// Wait blocks on the observable resource lookup and returns its value, so the title is
        /// resolved synchronously on each read.
        /// </summary>
        public override string ReportTitle { get { return "ReportsInfoView".GetResourceAsync("UserList", "Content", LanguageContext.Instance.Current, "").Wait(); } }

        #endregion
    }
}
