/*
 * Backs a paged cardholder list shown either as a card grid or as a table. Filters, ordering and
 * paging are all written into CardOptions, and each GetListAsync call sends CardOptions to
 * CardholderService and rebuilds currentCardList in place. Paging is keyset based: card Ids taken
 * from loaded pages are stored per page in listStartValueForPrevious and sent back as
 * ListStartValue. InitializePagination or InitializePaginationAsync must run before page
 * navigation, because it sizes that list from CardCount. GetColumns fetches the custom info labels
 * and returns a builder action that adds the fixed table columns and one hidden column per label.
 */
using Nevron.Nov.Grid;
using Nevron.Nov.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Controls.Pagination;
using Renvenor.Entrapass.Web.UI.Controls.TableListView;
using ApplicationContext = Renvenor.Entrapass.Web.UI.ApplicationContext;
using SR = Renvenor.Entrapass.Web.UI.Resources.SR;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    public class CardHolderListViewModel : ViewModelBase
    {
        /// <summary>
        /// Default page size put into CardOptions.NumberOfCards.
        /// </summary>
        public const int MaximumNumberOfCards = 26;
        /// <summary>
        /// Marker used both as a pseudo CardInfoId in the order-by combo box and as the
        /// FieldNameOrderBy value; a null or USERNAME order also shows the name column as sorted
        /// ascending.
        /// </summary>
        private const string UserName = "USERNAME";
        private const string CardNumber = "CARDNUMBER";
        /// <summary>
        /// Snapshot of CardCount taken each time InitializePagination runs.
        /// </summary>
        private int lastCardCount;
        /// <summary>
        /// Cache of the last fetched info labels; GetColumns and GetComboBoxFilterColumns rename,
        /// remove or insert entries in this same list instance.
        /// </summary>
        private List<CardInfoLabelModel> filterLabels;

        /// <summary>
        /// Holds only the items of the page on screen; it is cleared and refilled rather than
        /// replaced, so callers that keep the returned reference see later pages too.
        /// </summary>
        private readonly List<CardholderListItemViewModel> currentCardList = new List<CardholderListItemViewModel>();

        /// <summary>
        /// One slot per page holding card Ids used as ListStartValue, read and written at index
        /// CurrentPage - 1; InitializePagination recreates it as MaxPage zeros, and GetListAsync
        /// drops its last slot when a page comes back empty.
        /// </summary>
        private List<int> listStartValueForPrevious = new List<int>();

        /// <summary>
        /// Column visibility flags read once from the server's cards column configuration.
        /// </summary>
        private readonly bool useUserName;
        private readonly bool useCardState;
        private readonly bool useFkCardType;
        private readonly bool gridViewIsSelected;

        public PaginationViewModel PaginationViewModel { get; } = new PaginationViewModel();

        /// <summary>
        /// Query state sent with every list request: page size, start Id, text and field filters,
        /// and ordering.
        /// </summary>
        public CardOptions CardOptions { get; set; } = new CardOptions
        {
            NumberOfCards = MaximumNumberOfCards
        };

        /// <summary>
        /// Reads ApplicationContext.Current, so the application context and its server settings
        /// must be loaded before construction.
        /// </summary>
        public CardHolderListViewModel()
        {
            List<string> columns = ApplicationContext.Current.ServerSettings.CardsColumnsConfiguration;

            this.useUserName = columns.Contains("UserName");
            this.useCardState = columns.Contains("CardState");
            this.useFkCardType = columns.Contains("FkCardType");

            IsGridViewVisible = true;
            IsTableViewVisible = false;
            // The backing value starts false, so this assignment counts as a change: it runs the
            // visibility refresh and raises DisplayTypeChanged, which has no subscribers yet.
            GridViewIsSelected = true;
        }

        /// <summary>
        /// Raised with null event args, and only when GridViewIsSelected actually changes value.
        /// </summary>
        public event EventHandler DisplayTypeChanged;

        public Func<List<ContextMenuItemModelBase>> GetRowRightClickList { get; set; }

        public int SelectedCardId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public CardholderListItemViewModel SelectedCard
        {
            get => GetProperty<CardholderListItemViewModel>();
            set
            {
                SetProperty(value);

                // IsCardSelected is kept in step so that bindings can enable actions without a
                // null check.
                IsCardSelected = value != null;
            }
        }

        public bool IsCardSelected
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool IsNoDataLabelVisible
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public NTaskDialog TaskDialog { get; private set; } = null;

        public string FilterText
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int CardCount
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public bool IsGridViewVisible
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool IsTableViewVisible
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool GridViewIsSelected
        {
            get => GetProperty<bool>();
            set
            {
                // The comparison must happen before SetProperty, otherwise the getter would
                // already return the new value and the change would never be seen.
                if (value != this.GridViewIsSelected)
                {
                    SetProperty(value);

                    // Visibility is updated before the event so handlers see the new grid or table
                    // state.
                    RefreshCardHoldeContainerVisibility();

                    DisplayTypeChanged?.Invoke(this, null);
                }
                else
                {
                    SetProperty(value);
                }
            }
        }

        public List<TableListColumn> TableListColumns
        {
            get => GetProperty<List<TableListColumn>>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Awaits the label fetch up front, then returns a builder action that runs later; the
        /// labels captured here are renamed when that action runs.
        /// </summary>
        public async Task<Action<TableListColumnBuilder<CardholderListItemViewModel>>> GetColumns(CancellationToken cancellationToken)
        {
            PropertyInfo modelProp = typeof(CardholderListItemViewModel).GetProperty("Model");

            // The column for the label at position i binds to the i-th CardInfo property in the
            // order GetProperties returns them, so there must be at least as many of these
            // properties as labels.
            List<PropertyInfo> props = typeof(CardFieldModel).GetProperties()
                .Where(x => x.Name.StartsWith("CardInfo"))
                .ToList();

            var filterLabels = await GetFilterLabelsAsync(cancellationToken);
            // Same list instance as filterLabels, so renaming one entry renames it in both.
            var cardInformationLabels = filterLabels;
            return tableListColumnBuilder =>
            {
                // Photo column, frozen on the left and added first so it always leads the table.
                tableListColumnBuilder.Create<UI.Operation.CardHolder.CardholderListItemPictureControl>(x => x.CardholderPictureControl, SR.Photo, true, ENColumnFreezeMode.Left, false, new CWidgetColumnFormat());

                // The ascending sort marker matches what the server returns when no other order
                // field has been chosen.
                if (this.CardOptions.FieldNameOrderBy == null || this.CardOptions.FieldNameOrderBy.Equals(UserName))
                    tableListColumnBuilder.Create(c => c.Model.UserName, SR.CardholderName, this.useUserName, ENColumnFreezeMode.Left, allowSorting: true, sorting: ENSortingDirection.Ascending);
                else
                    tableListColumnBuilder.Create(c => c.Model.UserName, SR.CardholderName, this.useUserName, ENColumnFreezeMode.Left, allowSorting: true);

                tableListColumnBuilder.Create(c => c.Model.CardTypeDescription, SR.CardType, this.useFkCardType, ENColumnFreezeMode.None);
                tableListColumnBuilder.Create(c => c.CardholderState, SR.State, this.useCardState, ENColumnFreezeMode.None);
                tableListColumnBuilder.Create(c => c.Model.StartDate, SR.StartDate, true, ENColumnFreezeMode.None);
                tableListColumnBuilder.Create(c => c.EndDate, SR.EndDate, true, ENColumnFreezeMode.None);
                tableListColumnBuilder.Create(c => c.Model.CardNumber, SR.CardNumber, true, ENColumnFreezeMode.None);
                tableListColumnBuilder.Create(c => c.Model.UsingEndDate, SR.UsingEndDate, true, ENColumnFreezeMode.None);
                tableListColumnBuilder.Create(c => c.Model.DeleteOnExpired, SR.DeleteWhenExpired, false, ENColumnFreezeMode.None);
                tableListColumnBuilder.Create(c => c.Model.PriviledgeOperation, SR.PrivilegedOperation, false, ENColumnFreezeMode.None);
                tableListColumnBuilder.Create(c => c.Model.SupervisorLevel, SR.SupervisorLevel, false, ENColumnFreezeMode.None);
                tableListColumnBuilder.Create(c => c.Model.DisablePassback, SR.DisablePassback, false, ENColumnFreezeMode.None);
                tableListColumnBuilder.Create(c => c.Model.ExtendedDelay, SR.ExtendedDelay, false, ENColumnFreezeMode.None);
                tableListColumnBuilder.Create(c => c.Model.MultiSwipe, SR.MultiSwipe, false, ENColumnFreezeMode.None);
                tableListColumnBuilder.Create(c => c.Model.WaitForKeypad, SR.WaitKeypad, false, ENColumnFreezeMode.None);
                tableListColumnBuilder.Create(c => c.Model.CardCountState, SR.CountState, false, ENColumnFreezeMode.None);
                tableListColumnBuilder.Create(c => c.Model.CardCountValue, SR.CountValue, false, ENColumnFreezeMode.None);
                tableListColumnBuilder.Create(c => c.Model.CardCountReach, SR.CountReach, false, ENColumnFreezeMode.None);
                tableListColumnBuilder.Create(c => c.Model.ManualCardCount, SR.CountAuto, false, ENColumnFreezeMode.None);
                tableListColumnBuilder.Create(c => c.Model.ExpiredCardCount, SR.CountExpired, false, ENColumnFreezeMode.None);
                tableListColumnBuilder.Create(c => c.Model.CreationDate, SR.CreationDate, false, ENColumnFreezeMode.None);
                tableListColumnBuilder.Create(c => c.Model.ModificationDate, SR.ModificationDate, false, ENColumnFreezeMode.None);
                tableListColumnBuilder.Create(c => c.Model.ModificationCount, SR.ModificationCount, false, ENColumnFreezeMode.None);
                tableListColumnBuilder.Create(c => c.Model.PrintIssue, SR.PrintIssue, false, ENColumnFreezeMode.None);

                foreach (CardInfoLabelModel cardInformationLabel in cardInformationLabels)
                {
                    // Groups every label with the same name, the current label included.
                    List<CardInfoLabelModel> filterLabelsWithName = filterLabels.Where(c => c.PrimaryName == cardInformationLabel.PrimaryName).ToList();

                    // If no column already uses this name, the current label keeps it and only the
                    // others get a suffix; otherwise the current label is renamed too. Trace with
                    // labels A, A, B: the first A keeps "A" and the second becomes "A (2)"; when
                    // the loop reaches the second label its group is only itself, so it stays "A
                    // (2)".
                    if (!tableListColumnBuilder.Columns.Any(c => c.DisplayName == cardInformationLabel.PrimaryName))
                    {
                        filterLabelsWithName.Remove(cardInformationLabel);
                    }

                    if (filterLabelsWithName.Any())
                    {
                        // Suffixes start at 2 because the unsuffixed name counts as the first.
                        int index = 2;
                        foreach (CardInfoLabelModel cardInfoLabel in filterLabelsWithName)
                        {
                            cardInfoLabel.PrimaryName = $"{cardInfoLabel.PrimaryName} ({index})";
                            index++;
                        }
                    }
                    // An empty name becomes a single space so the column still gets a non-empty
                    // header.
                    string displayName = string.IsNullOrEmpty(cardInformationLabel.PrimaryName) ? " " : cardInformationLabel.PrimaryName;
                    // Each column is a hidden chain from the row's Model to the matching CardInfo
                    // property, located by the label's position in the list.
                    tableListColumnBuilder.Create(new PropertyInfoChain(new[] { modelProp, props[cardInformationLabels.IndexOf(cardInformationLabel)] }), displayName, false, ENColumnFreezeMode.None);
                }
            };
        }

        /// <summary>
        /// Fetches one page with the current CardOptions and all extra fields; on cancellation the
        /// list is returned unchanged if the fetch was cancelled before the clear.
        /// </summary>
        public async Task<IEnumerable<CardholderListItemViewModel>> GetListAsync(CancellationToken cancellationToken)
        {
            try
            {
                var cardExtraFields = CardExtraFieldType.All;

                var cards = await ApplicationContext.Current.CardholderService.GetListAsync(cardExtraFields, CardOptions, cancellationToken);

                this.currentCardList.Clear();

                foreach (var card in cards)
                {
                    // Each item gets its own Badge button instance.
                    CardholderListItemViewModel cardItem = new CardholderListItemViewModel(card)
                    {
                        BadgeActivated = new NButton(SR.Badge)
                    };

                    this.currentCardList.Add(cardItem);
                }

            }
            catch (OperationCanceledException)
            {
                // ignored
            }

            return this.currentCardList;
        }

        /// <summary>
        /// Paging-aware fetch: updates pagination flags, steps back when a page comes back empty,
        /// lets callers see old items before they are dropped and each new item before it is added.
        /// </summary>
        public async Task<IEnumerable<CardholderListItemViewModel>> GetListAsync(Action<IEnumerable<CardholderListItemViewModel>> beforeClear, Action<CardholderListItemViewModel> itemCreate, bool isSearching, int numberOfCards, CancellationToken cancellationToken)
        {
            try
            {
                var cardExtraFields = CardExtraFieldType.All;

                var cards = await ApplicationContext.Current.CardholderService.GetListAsync(cardExtraFields, CardOptions, cancellationToken);

                // A page counts as full when it holds at least a page size of cards, which
                // suggests more may follow.
                PaginationViewModel.CurrentPageFull = cards.Count() >= CardOptions.NumberOfCards;
                // The page count is shown only without a text or field filter and with name
                // ordering, since MaxPage is computed from the unfiltered total CardCount.
                PaginationViewModel.IsPageCountVisible = string.IsNullOrEmpty(CardOptions.Filter) && string.IsNullOrEmpty(CardOptions.ListFieldFilter) && (CardOptions.FieldNameOrderBy == null || CardOptions.FieldNameOrderBy == UserName);

                // An empty page beyond the first, outside a search, means the last page no longer
                // has cards. Example: stored starts [0, 57, 112] become [0, 57], the list is
                // fetched again from 57, and MaxPage drops from 3 to 2 with CurrentPage set to 2.
                if (cards.Count() == 0 && listStartValueForPrevious.Count > 1 && !isSearching)
                {
                    listStartValueForPrevious.RemoveAt(listStartValueForPrevious.Count - 1);
                    CardOptions.ListStartValue = listStartValueForPrevious[listStartValueForPrevious.Count - 1];
                    cards = await ApplicationContext.Current.CardholderService.GetListAsync(cardExtraFields, CardOptions, cancellationToken);

                    PaginationViewModel.MaxPage -= 1;
                    PaginationViewModel.CurrentPage = PaginationViewModel.MaxPage;
                }

                // Receives the live list before it is cleared, so callers must copy anything they
                // need to keep.
                beforeClear?.Invoke(this.currentCardList);

                //clear previous cardholders
                this.currentCardList.Clear();

                foreach (var card in cards)
                {
                    CardholderListItemViewModel cardItem = new CardholderListItemViewModel(card)
                    {
                        BadgeActivated = new NButton(SR.Badge)
                    };

                    itemCreate?.Invoke(cardItem);

                    this.currentCardList.Add(cardItem);
                }

                // A null or zero start value means the query begins at the first record, so the
                // pager is reset to page 1.
                if (CardOptions.ListStartValue == null || CardOptions.ListStartValue == 0)
                {
                    PaginationViewModel.CurrentPage = 1;
                }
            }
            catch (OperationCanceledException)
            {
                // ignored
            }

            return this.currentCardList;
        }

        /// <summary>
        /// Starts each item's picture load without awaiting it, so the returned task completes
        /// before the pictures arrive.
        /// </summary>
        public async Task LoadCardholderPictureAsync(CancellationToken cancellationToken)
        {
            foreach (CardholderListItemViewModel holderItem in this.currentCardList)
            {
                holderItem.LoadCardholderPictureAsync(cancellationToken);
            }
        }

        public async Task GetCardCount(CancellationToken cancellationToken)
        {
            var systemCounts = await ApplicationContext.SystemService.GetSystemCountsAsync(cancellationToken: cancellationToken);
            // A missing count is treated as zero cards.
            this.CardCount = systemCounts.CardCount ?? default(int);
        }

        public void InitializePagination()
        {
            // Throws if NumberOfCards is null; values below 1 are raised to 1 so UpdateMaxPage
            // never divides by zero.
            var numberOfCards = this.CardOptions.NumberOfCards.Value;
            numberOfCards = numberOfCards < 1 ? 1 : numberOfCards;
            UpdateMaxPage(numberOfCards);

            // The start-value list is rebuilt as zeros only when its size no longer matches the
            // page count, so stored Ids survive repeated calls while MaxPage is stable.
            if (this.listStartValueForPrevious == null || this.listStartValueForPrevious.Count == 0 || this.listStartValueForPrevious.Count != this.PaginationViewModel.MaxPage)
            {
                var maxPage = this.PaginationViewModel.MaxPage;
                this.listStartValueForPrevious = new List<int>(new int[maxPage]);
            }

            this.lastCardCount = this.CardCount;
        }

        public void UpdateMaxPage(int numberOfCards)
        {
            // Float division rounded up: 60 cards at 26 per page give ceil(2.31) = 3 pages, and 0
            // cards give 0 pages.
            PaginationViewModel.MaxPage = (int)Math.Ceiling((float)this.CardCount / numberOfCards);
        }

        /// <summary> Use cardholder number to render pages. </summary>
        public async Task InitializePaginationAsync(bool renewTotalCardCount, CancellationToken cancellationToken)
        {
            if (renewTotalCardCount)
            {
                try
                {
                    await GetCardCount(cancellationToken);
                }
                catch (OperationCanceledException)
                {
                }
            }

            InitializePagination();
        }

        private async Task<IEnumerable<CardInfoLabelModel>> GetInfoLabelsAsync(CancellationToken cancellationToken)
        {
            return await ApplicationContext.Current.CardholderService.GetInfoLabelsAsync(cancellationToken);
        }

        /// <summary>
        /// Refreshes the cache on every call and returns the cached instance itself, so edits made
        /// by callers also change the cache.
        /// </summary>
        public async Task<List<CardInfoLabelModel>> GetFilterLabelsAsync(CancellationToken cancellationToken)
        {
            this.filterLabels = (await GetInfoLabelsAsync(cancellationToken)).ToList();

            return this.filterLabels;
        }

        /// <summary>
        /// Builds the order-by choices: server labels minus those still named after their own id,
        /// preceded by name and card number entries.
        /// </summary>
        public async Task<List<CardInfoLabelModel>> GetComboBoxFilterColumns(CancellationToken cancellationToken)
        {
            var infoLabels = await GetFilterLabelsAsync(cancellationToken);

            //Remove card information by info id, can be in other label
            foreach (var item in infoLabels.ToList())
            {
                // Example: a label with CardInfoId 3 and PrimaryName "card information 3" is
                // dropped, because the match ignores case.
                if (String.Equals("Card information " + item.CardInfoId, item.PrimaryName, StringComparison.InvariantCultureIgnoreCase))
                {
                    infoLabels.Remove(item);
                }
            }

            // Fixed positions 0 and 1 put name and card number ahead of all info labels.
            infoLabels.Insert(0, new CardInfoLabelModel
            {
                CardInfoId = UserName,
                PrimaryName = SR.Name
            });

            infoLabels.Insert(1, new CardInfoLabelModel
            {
                CardInfoId = CardNumber,
                PrimaryName = SR.CardNumber
            });

            return infoLabels;
        }

        public List<ContextMenuItemModel> GetQuickFilterList()
        {
            // Each Tag carries the enum value that FilterUsingQuickFilter turns into a server
            // condition.
            var list = new List<ContextMenuItemModel>
            {
                new ContextMenuItemModel(SR.ExpiredCards) { Tag = QuickFilterItem.ExpiredCards },
                new ContextMenuItemModel(SR.InvalidCards) { Tag = QuickFilterItem.InvalidCards },
                new ContextMenuItemModel(SR.NoCardPrinted) { Tag = QuickFilterItem.NoCardPrinted },
                new ContextMenuItemModel(SR.NoCardType) { Tag = QuickFilterItem.NoCardType },
                new ContextMenuItemModel(SR.NoMultiSwipe) { Tag = QuickFilterItem.NoMultiSwipe },
                new ContextMenuItemModel(SR.WaitKeypad) { Tag = QuickFilterItem.WaitForKeypad }
            };

            return list;
        }

        /// <summary>
        /// Joins the selected quick filters into one field filter with "[AND]" between them.
        /// Example: ExpiredCards then NoCardType give "CardState=4[AND]FkCardType=0"; no selection
        /// gives an empty filter.
        /// </summary>
        public void FilterUsingQuickFilter(IEnumerable<QuickFilterItem> selectedQuickFilters)
        {
            string filter = string.Empty;
            // Clearing the start value makes the next fetch begin again at the first record.
            this.CardOptions.ListStartValue = null;

            foreach (var quickFilter in selectedQuickFilters)
            {
                if (!string.IsNullOrEmpty(filter))
                {
                    filter += "[AND]";
                }

                switch (quickFilter)
                {
                    case QuickFilterItem.NoCardPrinted:
                        filter += "PrintIssue=0";
                        break;
                    case QuickFilterItem.InvalidCards:
                        filter += "CardState=1";
                        break;
                    case QuickFilterItem.ExpiredCards:
                        filter += "CardState=4";
                        break;
                    case QuickFilterItem.WaitForKeypad:
                        filter += "WaitForKeypad=1";
                        break;
                    case QuickFilterItem.NoMultiSwipe:
                        filter += "DoubleTripleSwipe=0";
                        break;
                    case QuickFilterItem.NoCardType:
                        filter += "FkCardType=0";
                        break;
                    default:
                        // Any enum value without a mapping here aborts the whole filter build.
                        throw new ArgumentOutOfRangeException();
                }
            }

            CardOptions.ListFieldFilter = filter;
        }

        /// <summary>
        /// Only prepares CardOptions.ListStartValue for the next GetListAsync call; it fetches
        /// nothing itself, and with reloadCardList set it changes nothing.
        /// </summary>
        public void ReloadDataFromPageChange(PaginationControl pagination, PaginationEventArgs e, bool reloadCardList = false)
        {
            if (!reloadCardList)
            {
                switch (e.Direction)
                {
                    case PaginationDirection.FirstPage:
                        // Slot 0 is normally still 0 from initialization, so the next fetch starts
                        // from the beginning.
                        this.CardOptions.ListStartValue = this.listStartValueForPrevious[0];
                        break;
                    case PaginationDirection.Backward:
                        CardOptions.ListStartValue = this.listStartValueForPrevious[this.PaginationViewModel.CurrentPage - 1];
                        // Moving back always leaves a page ahead, so forward navigation is
                        // re-enabled.
                        this.PaginationViewModel.IsNextPageEnabled = true;
                        break;
                    case PaginationDirection.Forward:
                    // LastPage is handled exactly like Forward, so it advances by one page from
                    // the loaded one. Both need a non-empty current page, because First and Last
                    // are read from it.
                    case PaginationDirection.LastPage:
                        {
                            // The current page's last Id is recorded in its slot only while the
                            // page's first Id is not already stored, so revisiting a page does not
                            // overwrite earlier entries.
                            if (!this.listStartValueForPrevious.Exists(id => id == this.currentCardList.First().Model.Id.Value))
                            {
                                this.listStartValueForPrevious[this.PaginationViewModel.CurrentPage - 1] = this.currentCardList.Last().Model.Id.Value;
                            }

                            // The next page is requested starting from the last Id shown.
                            CardOptions.ListStartValue = this.currentCardList.Last().Model.Id;
                            break;
                        }
                    default: return;
                }
            }
        }

        /// <summary>
        /// Sets the server ordering from the combo selection and restarts from the first record; an
        /// info label with CardInfoId "5" orders by "CARDINFO5".
        /// </summary>
        public void FilterUsingDropDownCardInformations(CardInfoLabelModel selectedItem)
        {
            this.CardOptions.ListStartValue = null;

            switch (selectedItem.CardInfoId)
            {
                case UserName:
                    CardOptions.FieldNameOrderBy = UserName;
                    break;
                case CardNumber:
                    CardOptions.FieldNameOrderBy = CardNumber;
                    break;
                default:
                    CardOptions.FieldNameOrderBy = "CARDINFO" + selectedItem.CardInfoId;
                    break;
            }
        }

        public void FilterUsingTextBox(string text)
        {
            this.CardOptions.ListStartValue = null;
            // The Contains flag is "1" only for non-blank text, while the text itself is stored as
            // given, whitespace included.
            CardOptions.Contains = string.IsNullOrWhiteSpace(text) ? null : "1";
            CardOptions.Filter = text;
        }

        /// <summary>
        /// While the no-data label is showing, both views keep their current visibility; the chosen
        /// view is applied the next time this runs with data present.
        /// </summary>
        public void RefreshCardHoldeContainerVisibility()
        {
            if (!IsNoDataLabelVisible)
            {
                IsGridViewVisible = this.GridViewIsSelected;
                IsTableViewVisible = !this.GridViewIsSelected;
            }
        }
    }
}
