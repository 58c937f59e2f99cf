/*
 * One result type serves the users report filtered by doors, card types or access levels. Each
 * user row is paired with a filter item of type T, and the three subclasses only fix T.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Transfert;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Results
{
    /// <summary>
    /// The result of a users report by doors, card types or access levels: each card holder with
    /// the door, card type or access level it was found by, and the filter summary.
    /// </summary>
    public abstract class UsersResultWithFilterItemsReport<T> : ReportResultWithConfiguration<Tuple<UserReportRow, T>>
    {
        /// <summary>
        /// items and extendedFields go to the base report unchanged; filterDetails is set only
        /// here, since its setter is private.
        /// </summary>
        protected UsersResultWithFilterItemsReport(List<Tuple<UserReportRow, T>> items, string extendedFields, string filterDetails)
            : base(items, extendedFields)
        {
            FilterDetails = filterDetails;
        }

        public string FilterDetails
        {
            // Null when no filter summary was given.
            get { return GetValue(() => FilterDetails, () => null); }
            private set { SetValue(() => FilterDetails, value); }
        }

        /// <summary>
        /// The same title for all three filters, the UserList resource of ReportsInfoView in the
        /// current language; Wait blocks the caller until the lookup returns, on every read.
        /// </summary>
        public override string ReportTitle { get { return "ReportsInfoView".GetResourceAsync("UserList", "Content", LanguageContext.Instance.Current, "").Wait(); } }
    }

    /// <summary>
    /// Pairs each user row with a CardByAccessLevelInfo.
    /// </summary>
    public class UsersResultWithAccessLevelsReport : UsersResultWithFilterItemsReport<Business.Models.CardByAccessLevelInfo>
    {
        public UsersResultWithAccessLevelsReport(List<Tuple<UserReportRow, Business.Models.CardByAccessLevelInfo>> items, string extendedFields, string filterDetails)
            : base(items, extendedFields, filterDetails)
        {
        }
    }

    /// <summary>
    /// Pairs each user row with a CardByCardTypeInfo.
    /// </summary>
    public class UsersResultWithCardTypeReport : UsersResultWithFilterItemsReport<Business.Models.CardByCardTypeInfo>
    {
        public UsersResultWithCardTypeReport(List<Tuple<UserReportRow, Business.Models.CardByCardTypeInfo>> items, string extendedFields, string filterDetails)
            : base(items, extendedFields, filterDetails)
        {
        }
    }

    /// <summary>
    /// Pairs each user row with a CardByDoorInfo.
    /// </summary>
    public class UsersResultWithDoorsReport : UsersResultWithFilterItemsReport<Business.Models.CardByDoorInfo>
    {
        public UsersResultWithDoorsReport(List<Tuple<UserReportRow, Business.Models.CardByDoorInfo>> items, string extendedFields, string filterDetails)
            : base(items, extendedFields, filterDetails)
        {
        }
    }
}
