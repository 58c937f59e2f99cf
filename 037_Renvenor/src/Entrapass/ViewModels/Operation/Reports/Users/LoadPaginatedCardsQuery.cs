/*
 * Builds a card-report query that combines state, feature, card filter and card type criteria into
 * one filter expression, then streams the resulting cards page by page as an observable. The
 * constructor fixes the filter text once. Execute loads the card type and card filter lookups,
 * drops any earlier subscription, and forwards each page of rows into a replay subject. Each row
 * is built by CreateCardDataRow, which copies the type and filter descriptions from those lookups.
 * The lastId field and the page-size checks hold the paging position between pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Renvenor.Entrapass.Business;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Users
{
    public partial class LoadPaginatedCardsQuery
    {
        private readonly RenvenorContext renvenorContext;
        private readonly string extendedFields;
        /// <summary>
        /// Stays empty when no criterion is chosen; otherwise each non-null group is wrapped in
        /// parentheses and the groups are joined with AND.
        /// </summary>
        private readonly string filter = "";
        private readonly string fieldFilter;
        private readonly string textFilter;
        private readonly int pageSize;
        /// <summary>
        /// Starts at "0" and is replaced by SetLastId with the ID of the last row of each page, or
        /// with an empty string after an empty page.
        /// </summary>
        private string lastId = "0";
        /// <summary>
        /// Holds the subscription that feeds the subject created by Execute, so DisposeGetCards can
        /// cancel it.
        /// </summary>
        private IDisposable getCardsDisposable;
        private IEnumerable<CardTypeDataRowInfo> cardTypes;
        private IEnumerable<CardFilterDataRowInfo> cardFilters;

        public LoadPaginatedCardsQuery(RenvenorContext renvenorContext, string extendedFields, bool includeValid, bool includeInvalid, bool includeStolenOrLost, 
            bool includePostDated, bool includeExpired, bool includeToBeActivated, bool hasComments, bool hasTrace, bool isDeleteWhenExpired, bool waitForKeypad, bool pin,
            string fieldFilter, string textFilter, CardTypeDataRowInfo cardType = null, CardFilterDataRowInfo cardFilter = null, int pageSize = 100)
        {
            this.renvenorContext = renvenorContext;
            this.extendedFields = extendedFields;
            this.fieldFilter = fieldFilter;
            this.textFilter = textFilter;
            this.pageSize = pageSize;

            var filters = new List<string>();
            var stateFilter = BuildStateFilter(includeValid, includeInvalid, includeStolenOrLost, includePostDated, includeExpired, includeToBeActivated);
            var featureFilter = BuildFeatureFilter(hasComments, hasTrace, isDeleteWhenExpired, waitForKeypad,pin);

            if (stateFilter != null)
                filters.Add(stateFilter);
            
            if (featureFilter != null)
                filters.Add(featureFilter);

            if (cardFilter != null)
                filters.Add("FkCardFilter="+cardFilter.Id);

            if (cardType != null)
                filters.Add("FkCardType=" + cardType.ID);

            // For example, valid and expired cards with card type 5 give "(CardState=a OR
            // CardState=b) AND (FkCardType=5)", where a and b are the enum values cast to int.
            if (filters.Any())
                filter = filters.Select(x => "(" + x + ")").Aggregate((x, y) => x + " AND " + y);
        }

        /// <summary>
        /// Joins the selected flags with OR, in the fixed order IsNip, IsComment, IsTrace,
        /// WaitForKeypad, DeleteWhenExpired, so a card matches if it has any one of them; returns
        /// null when no flag is set so the constructor leaves out the group.
        /// </summary>
        private string BuildFeatureFilter(bool hasComment, bool hasTrace, bool isDeleteWhenExpired, bool waitForKeypad, bool pin)
        {
            var rules = new List<string>();

            if (pin)
                rules.Add("IsNip=1");
            if (hasComment)
                rules.Add("IsComment=1");
            if (hasTrace)
                rules.Add("IsTrace=1");
            if (waitForKeypad)
                rules.Add("WaitForKeypad=1");
            if (isDeleteWhenExpired)
                rules.Add("DeleteWhenExpired=1");
            if (rules.Any())
                return rules.Aggregate((x, y) => x + " OR " + y);

            return null;
        }

        /// <summary>
        /// Joins one "CardState=n" rule per selected state with OR, in the order Valid, Invalid,
        /// StolenOrLost, ToBeActivated, PostDated, Expired rather than the parameter order; returns
        /// null when no state is chosen.
        /// </summary>
        private string BuildStateFilter(bool includeValid, bool includeInvalid, bool includeStolenOrLost, 
            bool includePostDated, bool includeExpired, bool includeToBeActivated)
        {
            var rules = new List<int>();
            if (includeValid)
                rules.Add((int)CardState.Valid);
            if (includeInvalid)
                rules.Add((int)CardState.Invalid);
            if (includeStolenOrLost)
                rules.Add((int)CardState.StolenOrLost);
            if (includeToBeActivated)
                rules.Add((int)CardState.ToBeActivated);
            if (includePostDated)
                rules.Add((int)CardState.PostDated);
            if (includeExpired)
                rules.Add((int)CardState.Expired);

            if (rules.Any())
                return rules.Select(state => "CardState=" + state).Aggregate((x, y) => x + " OR " + y);

            return null;
        }

        public IObservable<IEnumerable<CardDataRowInfo>> Execute()
        {
            var pusher = new ReplaySubject<IEnumerable<CardDataRowInfo>>(); // keeps the pages that come before the caller subscribes
            // Both lookups are fetched synchronously before the subscription starts, because
            // CreateCardDataRow reads them for every row.
            cardTypes = renvenorContext.GetCardTypes.Wait();
            cardFilters = renvenorContext.GetCardFilters.Wait();
            // Cancels any feed from an earlier call, so only the newest Execute pushes rows.
            DisposeGetCards();

            getCardsDisposable = GetPaginatedCards(pusher)
                .Subscribe
                (
                pusher.OnNext,
                pusher.OnError,
                pusher.OnCompleted
                );

            // Finally disposes the feed when the returned sequence ends, fails or is unsubscribed;
            // AsObservable hides the subject so callers cannot push into it.
            return pusher.Finally(DisposeGetCards).AsObservable();
        }

        public void DisposeGetCards()
        {
            // The null check and reset make repeated calls harmless.
            if (getCardsDisposable != null)
            {
                getCardsDisposable.Dispose();
                getCardsDisposable = null;
            }
        }

        private CardDataRowInfo CreateCardDataRow(SmartLinkDataRow dataRow)
        {
            CardDataRowInfo cardDataRow = new CardDataRowInfo(dataRow);
            // SingleOrDefault throws if two lookup entries share an ID; when nothing matches, the
            // name is simply left unset.
            CardTypeDataRowInfo cardType = cardTypes.SingleOrDefault(c => c.ID == cardDataRow.FkCardType);

            if (cardType != null)
            {
                cardDataRow.CardTypeName = cardType.Description;
            }

            CardFilterDataRowInfo cardFilterC = cardFilters.SingleOrDefault(c => c.Id == cardDataRow.FkCardFilter);
            if (cardFilterC != null)
            {
                cardDataRow.CardFilterName = cardFilterC.Description;
            }

            return cardDataRow;
        }

        private List<CardDataRowInfo> ToCardDataRows(Renvenor.Entrapass.Entities.Arrays.ArrayOfSmartLinkDataRowDTO x) => x.Items.Select(CreateCardDataRow).ToList();

        private void SetLastId(List<CardDataRowInfo> x) => lastId = x.Any() ? x.Last().ID : "";

        /// <summary>
        /// A page with any count other than pageSize is the last one, so with pageSize 100 a page
        /// of 37 or 0 rows ends paging while 100 rows does not.
        /// </summary>
        private bool IsLastPage(List<CardDataRowInfo> cardDataRowInfos) => cardDataRowInfos.Count() != pageSize;

        private bool IsFullPage(List<CardDataRowInfo> cardDataRowInfos) => cardDataRowInfos.Count() == pageSize;
    }
}
