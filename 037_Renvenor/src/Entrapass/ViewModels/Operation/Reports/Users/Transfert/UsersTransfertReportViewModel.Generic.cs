/*
 * Loads, filters and enriches the cards for a users report, then moves to the next step when
 * loading finishes. The constructor builds a single reactive pipeline. It waits for the filter
 * items, runs the card query and joins the cards to those items by ID. It can then load access
 * levels and thumbnails, and it adds each batch to Items while updating progress messages. The
 * subscription lives in a field so that Dispose can stop the pipeline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows.Media.Imaging;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries;
using Renvenor.Entrapass.Business.Queries.Pictures;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Resources;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Transfert
{
    public abstract class UsersTransfertReportViewModel<T> : ReportTransfertViewModel
    {
        protected readonly string ExtendedFields;
        private readonly Func<T, string> keySelector;
        protected readonly string filterDetails;
        /// <summary>
        /// Each entry pairs a report row with the filter item its card matched, in arrival order.
        /// </summary>
        protected List<Tuple<UserReportRow, T>> Items;
        private IDisposable disposable;

        protected UsersTransfertReportViewModel(LoadPaginatedCardsQuery cardsQuery, string extendedFields, IObservable<IEnumerable<T>> asyncFilterItems, Func<T, string> keySelector, string filterDetails)
        {
            ExtendedFields = extendedFields;
            this.keySelector = keySelector;
            this.filterDetails = filterDetails;
            Items = new List<Tuple<UserReportRow, T>>();
            SetIndeterminateMessage();
            IsBusy = true;
            // These are substring checks on the raw comma-separated string, not matches on whole
            // field names.
            var loadAccessLevel = extendedFields.Contains("AccessLevel");
            var loadCardPicture = extendedFields.Contains("CardPicture");
            int oneColumnProcessing = 4;
            int count = extendedFields.Split(',').Count();
            // The entry limit shrinks for reports with more than four columns. For example, 8
            // fields give 8/4 = 2, so MAX_REPORT_ENTRIES is halved. With 4 fields or fewer,
            // difference is at most 1 and the limit stays as it is.
            float difference = (float)count / oneColumnProcessing;
            
            if (difference > 1)
            {
                MAX_REPORT_ENTRIES = (int)(MAX_REPORT_ENTRIES / difference);
            }

            // With access levels requested, each card runs its own access-level query and every
            // result keeps the card's filter item. Otherwise each card gets a UserReportRow with
            // no access level.
            disposable = asyncFilterItems
                .SelectMany(filterItems => cardsQuery.Execute(), ApplyFilter)
                .SelectManyIf(
                    cards => loadAccessLevel,
                    items => Observable.Merge(
                        items.Select(i => new GetAccessLevelForCardQuery(RenvenorContext, i.Item1).Execute()
                            .Select(cal => new Tuple<UserReportRow, T>(cal, i.Item2))))
                        .ToList(),
                    cards => Observable.Return<IList<Tuple<UserReportRow, T>>>(
                        cards.Select(x => new Tuple<UserReportRow, T>(new UserReportRow(x.Item1, null), x.Item2)).ToList()))
                .SelectManyIf(
                    list => loadCardPicture,
                    list => Observable.Merge(
                            list.Select(obj => new LoadThumbnailPictureQuery(obj.Item1.CardDataRowInfo.ID, RenvenorContext, false).Execute()
                                .ObserveOnDispatcher()
                                .Do(
                                response =>
                                {
                                    // Only a non-empty stream is turned into a bitmap; otherwise
                                    // the row keeps no picture. The load is observed on the
                                    // dispatcher because the BitmapImage is created here.
                                    if (response != null && response.Stream != null && response.Stream.Length > 0)
                                    {
                                        var bitmap = new BitmapImage();
                                        bitmap.SetSource(response.Stream);
                                        obj.Item1.CardPicture = bitmap;    
                                    }
                                }).Select(_ => Unit.Default).BasicCatch(() => Unit.Default)))
                            .ToList().Select(_ => list),
                    Observable.Return)
                .Do(list => Items.AddRange(list))
                .Do(t => SetItemsCountProcessedMessage(Items.Count))
                .If(a => Items.Count() > MAX_REPORT_ENTRIES, a => SetReportTooBigForPrintMessage(), null)
                .OnErrorDo(err => Message = ResourceExtensions.GetResource("EventsTransfertReportView", "ErrorText", "Text", LanguageContext.Instance.Current, ""))
                .Materialize()
                .Where(notification => notification.Kind != NotificationKind.OnNext)
                .Take(1)
                .Do(a => IsBusy = false)
                .Where(notification => notification.Kind == NotificationKind.OnCompleted)
                .Do(a => SetCompletedMessage())
                .Delay(TimeSpan.FromMilliseconds(200))
                .Do(a => GoToNextStep())
                .Subscribe();
        }

        /// <summary>
        /// This is an inner join on card ID. Cards with no matching filter item are dropped, and a
        /// card matching several items yields one tuple per match.
        /// </summary>
        private IEnumerable<Tuple<CardDataRowInfo, T>> ApplyFilter(IEnumerable<T> filterItems,
            IEnumerable<CardDataRowInfo> cards)
        {
            return cards.Join(filterItems, c => c.ID, keySelector, (c, f) => new Tuple<CardDataRowInfo, T>(c, f));
        }

        protected override void Dispose(bool hardDispose)
        {
            base.Dispose(hardDispose);
            // Nulling the field makes a second Dispose call do nothing more.
            if (disposable != null)
            {
                disposable.Dispose();
                disposable = null;
            }
        }

        public override void Init()
        {
            ((ReportViewModelBase)ParentViewModel).IsReportTooBig = false;
        }

    }
}
