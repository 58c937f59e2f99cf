/*
 * Builds cardholder reports, either over the whole database or limited to checked doors, card
 * types or access levels, and attaches cardholder photos to the rows. The ReportType setter
 * decides which selection panels are visible and whether the card-type flag is set.
 * CheckReportTypeNextEnabled uses the same type to decide whether Next is enabled.
 * ExecuteReportQueryAsync picks a generator by ReportType, fills the inherited ReportResults list,
 * then loads pictures, and on cancellation it empties the result collections. Each generator gets
 * its cardholders from GetFilteredCardholders, which turns the checkbox properties and selected
 * items into one filter string and pages through the cardholder service.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Report.CardHolder
{
    using System;
	using System.Collections.Generic;
    using System.Threading;
    using Nevron.Nov.UI;
    using System.Linq;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
    using Renvenor.Entrapass.Web.UI.Resources;
    using System.Threading.Tasks;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Reports;

    public class CardHolderReportViewModel : ReportViewModel
    {
        /// <summary>
        /// Starts as the entire-database report, so the ReportType setter collapses the
        /// type-selection panel and hides the door, card-type and access-level panels;
        /// PreviousReportType is set to the general CardHolderReport value.
        /// </summary>
        public CardHolderReportViewModel()
        {
            ReportType = Report.ReportType.CardHolderEntireDatabaseReport;
            PreviousReportType = Report.ReportType.CardHolderReport;
        }
        #region Properties
        public IEnumerable<SmartService.Client.Business.Models.CardStates> CardHolderStateFilters { get; set; }
        public IEnumerable<SmartService.Client.Business.Models.CardNumberStates> CardStateFilters { get; set; }
        /// <summary>
        /// Card-state checkboxes; GetFilteredCardholders turns each checked one into a CardState
        /// clause, and all checked states are ORed into one group.
        /// </summary>
        public bool CardStateValidFilter
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }
        public bool CardStateLostStolenFilter
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }
        public bool CardStateExpiredFilter
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }
        /// <summary>
        /// Cardholder-state checkboxes; valid and expired add the same CardState codes as the
        /// matching card-state ones, while pending and invalid have codes of their own.
        /// </summary>
        public bool CardHolderStatePendingFilter
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }
        public bool CardHolderStateValidFilter
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }
        public bool CardHolderStateExpiredFilter
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }
        public bool CardHolderStateInvalidFilter
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }
        /// <summary>
        /// The option checkboxes from here to PinFilter form a second OR group, matching cards that
        /// have any one of the chosen flags set to 1.
        /// </summary>
        public bool CommentFilter
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }
        public bool TraceFilter
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }
        public bool DeleteWhenExpiredFilter
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }
        public bool WaitForKeypadFilter
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }
        public bool PinFilter
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public override Report.ReportType ReportType
        {
            get => GetProperty<Report.ReportType>();
            // Every assignment also recomputes the four panel visibilities and IsCardTypeReport,
            // so the view follows the report type without any other call.
            set
            {
                SetProperty(value);

                // The entire-database report needs no extra selection, so the type panel collapses
                // for it; each of the other three panels is visible only for its own report type.
                ReportTypeVisibility = value == Report.ReportType.CardHolderEntireDatabaseReport ? ENVisibility.Collapsed : ENVisibility.Visible;
                DoorReportTypeVisibility = value == Report.ReportType.CardHolderDoorReport ? ENVisibility.Visible : ENVisibility.Collapsed;
                CardTypeReportTypeVisibility = value == Report.ReportType.CardHolderCardTypeReport ? ENVisibility.Visible : ENVisibility.Collapsed;
                AccessLevelReportTypeVisibility = value == Report.ReportType.CardHolderAccessLevelReport ? ENVisibility.Visible : ENVisibility.Collapsed;

                // Assigned on every change, so switching away from the card-type report clears the
                // flag again.
                if (value == Report.ReportType.CardHolderCardTypeReport)
                    IsCardTypeReport = true;
                else
                    IsCardTypeReport = false;
            }
        }
        public Report.ReportType PreviousReportType { get; set; }
        public ENVisibility ReportTypeVisibility
        {
            get => GetProperty<ENVisibility>();
            set => SetProperty(value);
        }
        public ENVisibility DoorReportTypeVisibility
        {
            get => GetProperty<ENVisibility>();
            set => SetProperty(value);
        }
        public ENVisibility CardTypeReportTypeVisibility
        {
            get => GetProperty<ENVisibility>();
            set => SetProperty(value);
        }
        public ENVisibility AccessLevelReportTypeVisibility
        {
            get => GetProperty<ENVisibility>();
            set => SetProperty(value);
        }
        public IEnumerable<CardFieldModel> CardHoldersResult { get => GetProperty<IEnumerable<CardFieldModel>>(); private set => SetProperty(value); }

        #endregion

        #region Methods
        #region Public

        /// <summary>
        /// For report types not listed here, EnableNextButton keeps its previous value. Door and
        /// access-level selections are nested per site, so one checked entry in any site is enough.
        /// </summary>
        public override void CheckReportTypeNextEnabled()
        {
            switch (ReportType)
            {
                case Report.ReportType.CardHolderDoorReport:
                    if (CheckedDoorsBySites.Any(s => s.Value.Any(d => d.Value)))
                        EnableNextButton = true;
                    else
                        EnableNextButton= false;
                    break;

                case Report.ReportType.CardHolderCardTypeReport:

                    if (CheckedCardTypes.Any(c => c.Value))
                        EnableNextButton = true;
                    else
                        EnableNextButton = false;

                    break;

                case Report.ReportType.CardHolderAccessLevelReport:
                    if (CheckedAccessLevelsBySites.Any(s => s.Value.Any(a => a.Value)))
                        EnableNextButton = true;
                    else
                        EnableNextButton = false;

                    break;
                // This report has no selection to validate, so Next is always enabled.
                case Report.ReportType.CardHolderEntireDatabaseReport:
                    EnableNextButton = true;
                    break;
            }
        }

        /// <summary>
        /// Each generator appends rows to ReportResults, and the picture step then works on those
        /// rows; a report type not listed adds no rows but still goes through the picture step.
        /// </summary>
        public override async Task ExecuteReportQueryAsync(CancellationToken cancellationToken)
        {
            try
            {
                switch (ReportType)
                {
                    case Report.ReportType.CardHolderEntireDatabaseReport:
                        await GenerateEntireDatabaseReport(cancellationToken);
                        break;
                    case Report.ReportType.CardHolderDoorReport:
                        await GenerateDoorReport(cancellationToken);
                        break;
                    case Report.ReportType.CardHolderCardTypeReport:
                        await GenerateCardTypeReport(cancellationToken);
                        break;
                    case Report.ReportType.CardHolderAccessLevelReport:
                        await GenerateAccessLevelReport(cancellationToken);
                        break;
                }

                await GetCardHolderPictures(cancellationToken);
            }
            catch (OperationCanceledException)
            {
                // Cancellation from any awaited step, picture loading included, ends here, and all
                // four result collections are cleared so no partial report remains. Other
                // exceptions are not caught and reach the caller.
                ReportResults.Clear();
                ResultData.Clear();
                ResultHeaders.Clear();
                ResultDataImagePerRows.Clear();
            }
        }

        #endregion

        #region Private
        /// <summary>
        /// Adds one row per filtered cardholder, in the order the paged fetch returned them.
        /// </summary>
        private async Task GenerateEntireDatabaseReport(CancellationToken cancellationToken)
        {
            var cardHolders = await GetFilteredCardholders(cancellationToken);

            foreach (var cardholder in cardHolders)
            {
               ReportResults.Add(new ReportFieldModel() { CardFieldModel = cardholder });
            }
        }

        /// <summary>
        /// Asks the report service for card-by-door records for every checked door. It keeps only
        /// records whose CardId belongs to a cardholder that passed the filters and pairs each kept
        /// record with that cardholder.
        /// </summary>
        private async Task GenerateDoorReport(CancellationToken cancellationToken)
        {
            var doorIds = new List<int>();
            // Each site maps doors to a checked flag; only doors whose flag is true add their Id.
            foreach (var site in CheckedDoorsBySites)
            {
                foreach (var door in site.Value)
                {
                    if(door.Value)
                        doorIds.Add(door.Key.Id);
                }    
            }
            var results = await ApplicationContext.ReportService.GetCardByDoorModelsAsync(doorIds, cancellationToken);
            // Fetched after the door query; because of the join below, the cardholder filters also
            // narrow this report, and a record for a card outside the filtered list is dropped.
            var cardHolders = await GetFilteredCardholders(cancellationToken);
            // Keyed by the record itself, and Dictionary.Add throws if an equal key is added a
            // second time.
            var resultsData = new Dictionary<CardByDoorModel, CardFieldModel>();
            foreach (var result in results)
            {
                // Searches the whole list for each record; if several cardholders share an Id, the
                // first one wins.
                var cardholder = cardHolders.FirstOrDefault(c => c.Id == result.CardId);
                
                    
                if(cardholder != null)
                    resultsData.Add(result, cardholder);
               
            }

            foreach (var result in resultsData.ToList())
            {
                ReportResults.Add(new ReportFieldModel() { CardByDoorsModel = result.Key, CardFieldModel = result.Value });
            }
        }

        /// <summary>
        /// Uses the same join as the door report, with ids from GetCardTypeIds and
        /// card-by-card-type records.
        /// </summary>
        private async Task GenerateCardTypeReport(CancellationToken cancellationToken)
        {
            var cardTypeIds = GetCardTypeIds();

            var results = await ApplicationContext.ReportService.GetCardByCardTypeModelsAsync(cardTypeIds, cancellationToken);
            var cardHolders = await GetFilteredCardholders(cancellationToken);
            var resultsData = new Dictionary<CardByCardTypeModel, CardFieldModel>();
            foreach (var result in results)
            {
                var cardholder = cardHolders.FirstOrDefault(c => c.Id == result.CardId);

                if (cardholder != null)
                    resultsData.Add(result, cardholder);
            }

            foreach (var result in resultsData.ToList())
            {
                ReportResults.Add(new ReportFieldModel() { CardByCardTypeModel = result.Key, CardFieldModel = result.Value });
            }
        }

        /// <summary>
        /// Uses the same join as the door report, with ids from GetAccessLevelsIds and
        /// card-by-access-level records.
        /// </summary>
        private async Task GenerateAccessLevelReport(CancellationToken cancellationToken)
        {
            var accessLevelIds = GetAccessLevelsIds();

            var results = await ApplicationContext.ReportService.GetCardByAccessLevelAsync(accessLevelIds, cancellationToken);
            var cardHolders = await GetFilteredCardholders(cancellationToken);
            var resultsData = new Dictionary<CardByAccessLevelModel, CardFieldModel>();
            foreach (var result in results)
            {
                var cardholder = cardHolders.FirstOrDefault(c => c.Id == result.CardId);

                if (cardholder != null)
                    resultsData.Add(result, cardholder);
            }

            foreach (var result in resultsData.ToList())
            {
                ReportResults.Add(new ReportFieldModel() { CardByAccessLevelModel = result.Key, CardFieldModel = result.Value });
            }
        }

        /// <summary>
        /// Each parenthesized group is joined with [AND]. Example: a valid card state, the PIN
        /// option and card type 5 give "(CardState=0)[AND](IsNip=1)[AND](FkCardType=5)". The result
        /// is then fetched page by page.
        /// </summary>
        private async Task<IEnumerable<CardFieldModel>> GetFilteredCardholders(CancellationToken cancellationToken)
        {
            #region Card Options
            string cardListFilters = null;
            var filters = new List<string>();

            #region exceptions
            var exceptionFilters = new List<string>();
            // Both valid checkboxes sit in one condition, so CardState=0 is added once even when
            // both are checked; the expired pair works the same way for CardState=4.
            if (CardStateValidFilter || CardHolderStateValidFilter)
                exceptionFilters.Add("CardState=0");
            if (CardStateLostStolenFilter)
                exceptionFilters.Add("CardState=2");
            if (CardStateExpiredFilter || CardHolderStateExpiredFilter)
                exceptionFilters.Add("CardState=4");
            if (CardHolderStatePendingFilter)
                exceptionFilters.Add("CardState=3");
            if (CardHolderStateInvalidFilter)
                exceptionFilters.Add("CardState=1");

            // States are ORed inside one group, so valid plus lost/stolen gives
            // "(CardState=0[OR]CardState=2)". With no state checked no group is added, and state
            // does not restrict the list.
            if (exceptionFilters.Any())
                filters.Add($"({string.Join("[OR]", exceptionFilters)})");
            #endregion

            #region options
            var optionFilters = new List<string>();
            if (CommentFilter)
                optionFilters.Add("IsComment=1");
            if (TraceFilter)
                optionFilters.Add("IsTrace=1");
            if (DeleteWhenExpiredFilter)
                optionFilters.Add("DeleteOnExpired=1");
            if (WaitForKeypadFilter)
                optionFilters.Add("WaitForKeypad=1");
            if (PinFilter)
                optionFilters.Add("IsNip=1");

            // Options are ORed too, so a card needs only one of the chosen flags.
            if (optionFilters.Any())
                filters.Add($"({string.Join("[OR]", optionFilters)})");
            #endregion

            #region cardfilter
            // A Tag of 0 means no card filter is chosen; the Tag is cast to int, so it must hold a
            // boxed int.
            if (SelectedFilter != null && (int)SelectedFilter.Tag != 0)
                filters.Add("(FkCardFilter=" + (int)SelectedFilter.Tag + ")");
            #endregion

            #region cardtype
            // Works like the card filter: a Tag of 0 means no card type is chosen, otherwise its
            // value becomes the FkCardType clause.
            if (SelectedCardType != null)
            {
                if ((int)SelectedCardType?.Tag != 0)
                    filters.Add("(FkCardType=" + (int)SelectedCardType.Tag + ")");
            }
            #endregion

            // With no groups at all, cardListFilters stays null and is passed to CardOptions as
            // null.
            if(filters.Any())
                cardListFilters = string.Join("[AND]", filters) ?? "";
            

            
            var cardsResult = new List<CardFieldModel>();
            #endregion

            // The sort field comes from the selected field's Tag and is empty when there is none.
            // A non-null search value is sent as Filter with Contains "1"; without one, Filter is
            // empty and Contains is "0".
            var cardOptions = new CardOptions() 
            {
                
                FieldNameOrderBy = SelectedCardHolderFieldFilter?.Tag == null || (string)SelectedCardHolderFieldFilter?.Tag == string.Empty ? string.Empty : (string)SelectedCardHolderFieldFilter?.Tag,
                Filter = SelectedCardHolderFieldFilterValue != null ? SelectedCardHolderFieldFilterValue : string.Empty,
                Contains = SelectedCardHolderFieldFilterValue != null ? "1" : "0",

                ListFieldFilter = cardListFilters
            };

            // nextId carries the Id of the last card received into the next request, and nextStart
            // counts how many cards there would be if every page had been full.
            var nextStart = 0;
            var numberOfCards = 100;
            var nextId = 0;
            
            // Keeps going only while every page so far was full. Trace: pages of 100 and then 40
            // give count 100 with nextStart 100, so it continues, then count 140 with nextStart
            // 200, so it stops; an empty first page gives count 0 with nextStart 100 and stops.
            while (nextStart <= cardsResult.Count)
            {
                cardOptions.ListStartValue = nextId;
                cardOptions.NumberOfCards = numberOfCards;
                cardsResult.AddRange(await ApplicationContext.CardholderService.GetListAsync(CardExtraFieldType.All, cardOptions, cancellationToken));
                // cardsResult holds all pages so far, so Last() is the final card of the latest
                // non-empty page; a null Id becomes 0, the same start value as the first request.
                if (cardsResult.Any())
                    nextId = cardsResult.Last().Id.GetValueOrDefault();
                nextStart += numberOfCards;
            }
            

            

            return cardsResult;
        }

        /// <summary>
        /// Runs only when the Photo column is shown. It loads each distinct cardholder's picture
        /// once, copies it to every row of that cardholder, and stores the JPEG bytes in
        /// ResultDataImagePerRows under the list of those row indexes.
        /// </summary>
        private async Task GetCardHolderPictures(CancellationToken cancellationToken)
        {
            if (ColumnsToShowList.Contains(SR.Photo))
            {
                foreach (var result in ReportResults)
                {
                    // Rows already filled as repeats of an earlier cardholder are skipped, so each
                    // cardholder is fetched and encoded once.
                    if (result.CardholderPicture == null)
                    {
                        result.CardholderPicture = await Helpers.CardHolderPictureHelper.GetPictureForCardholder(result.CardFieldModel, cancellationToken);

                        // Finds the rows of the same cardholder at other positions, which requires
                        // every row's cardholder to have an Id. Positions come from IndexOf, which
                        // returns the first matching element.
                        var repeated = ReportResults.Where(r => r.CardFieldModel.Id.Value == result.CardFieldModel.Id.Value && ReportResults.IndexOf(r) != ReportResults.IndexOf(result));
                        var indexList = new List<int>();
                        // The index list starts with this row, so a cardholder on rows 2 and 5
                        // maps to [2, 5].
                        indexList.Add(ReportResults.IndexOf(result));

                        foreach (var repeat in repeated)
                        {
                            indexList.Add(ReportResults.IndexOf(repeat));
                            if (repeat.CardholderPicture == null)
                                repeat.CardholderPicture = result.CardholderPicture;
                        }

                        // The picture is encoded as JPEG with default encoder settings to get the
                        // bytes stored for this row group.
                        var resultArray = result.CardholderPicture.ImageSource
                        .GetEncodedData(Nevron.Nov.Graphics.NImageFormat.Jpeg, new Nevron.Nov.Graphics.NJpegEncoderSettings())
                        .Data;

                        // A null or empty encoding adds no entry, and those rows get no image
                        // data.
                        if (resultArray != null && resultArray.Any())
                            ResultDataImagePerRows.Add(indexList, resultArray);
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
