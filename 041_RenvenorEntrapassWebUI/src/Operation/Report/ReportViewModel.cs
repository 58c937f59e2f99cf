/*
 * Holds the state shared by the report wizards and turns the report's events into rows and export
 * text. Each derived wizard runs its own query through ExecuteReportQueryAsync. The events then
 * arrive in ApplicationContext.EventsViewModel.ReportItemList under ReportId. GetAllEventsAsync
 * polls that list until the server's count is reached, and GetEventListAsync then turns the events
 * into ReportResults. For export, LoadResultInfo needs ColumnDisplayOrder and
 * SelectedColumnsToShow set by the customize step. It writes ResultHeaders and ResultData, which
 * ExportToPdf and ExportToExcel read. ResetReportResults clears the results before a new run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.Grid;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Reports;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.Business.Models.Export;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Controls.TableListView;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Report
{
    /// <summary>
    /// Base of the report wizards (quick, card holder, custom and component reports): the period,
    /// the output (local table or e-mail), the components to filter on grouped by data root, the
    /// rows of the result and their export to PDF and Excel.
    /// </summary>
    public abstract class ReportViewModel : ViewModelBase
    {
        /// <summary>
        /// The user class placed on the panel of the chosen format so it shows as selected.
        /// </summary>
        private const string ActiveClass = "Active";

        /// <summary>
        /// The tick dictionaries for inputs, relays, controllers and operators are not created here
        /// and stay null until assigned. The panels start in the table layout.
        /// </summary>
        protected ReportViewModel()
        {
            ReportResults = new List<ReportFieldModel>();
            ResultData = new List<ICollection<string>>();
            ResultHeaders = new List<string>();
            ResultDataImagePerRows = new Dictionary<List<int>, byte[]>();
            ColumnsToShowList = new List<string>();
            CheckedCardTypes = new Dictionary<CardTypesModel, bool>();
            CheckedDoorsBySites = new Dictionary<DataRootModel, IDictionary<IComponent, bool>>();
            CheckedAccessLevelsBySites = new Dictionary<DataRootModel, IDictionary<AccessLevelFieldModel, bool>>();
            AccessLevelsBySites = new Dictionary<DataRootModel, IEnumerable<AccessLevelFieldModel>>();
            EmailCompletePanelVisibility = ENVisibility.Collapsed;
            TablePanelVisibility = ENVisibility.Visible;
            EmailPanelVisibility = ENVisibility.Collapsed;
        }

        /// <summary>
        /// Raised on every LocalOutput assignment, carrying Visible for table output and Collapsed
        /// for e-mail.
        /// </summary>
        public event EventHandler<LocalOutputChanged> LocalOutputChanged;

        #region Properties

        public virtual ReportType ReportType
        {
            get => GetProperty<ReportType>();
            set => SetProperty(value);
        }

        public ReportOptions ReportOptions { get; set; }

        /// <summary>
        /// The event categories asked; the same list as the options' selection.
        /// </summary>
        public List<EventSelection> EventSelectionList
        {
            // Null when there are no options. The setter needs ReportOptions to be set, or it
            // throws NullReferenceException.
            get => ReportOptions?.EventSelection;
            set => ReportOptions.EventSelection = value;
        }

        /// <summary>
        /// Identifies the report to the report service and is the key of the report's events in
        /// ReportItemList.
        /// </summary>
        public int ReportId { get; set; }

        /// <summary>
        /// Set by CancelReportAsync and by a cancelled wait, and cleared by ResetReportResults.
        /// </summary>
        public bool StopReport { get; set; }

        public DateTime? StartDateTime
        {
            get => GetProperty<DateTime?>();
            set
            {
                SetProperty(value);
                if (ReportOptions != null)
                {
                    // A null date is copied to the options as DateTime.MinValue, while the
                    // property keeps null. Dates set before ReportOptions exists are never copied
                    // later.
                    ReportOptions.StartDate = value.GetValueOrDefault();
                }
            }
        }

        public DateTime? EndDateTime
        {
            get => GetProperty<DateTime?>();
            set
            {
                SetProperty(value);
                if (ReportOptions != null)
                {
                    ReportOptions.EndDate = value.GetValueOrDefault();
                }
            }
        }

        /// <summary>
        /// Snapshots taken by SetPreviousDateTime.
        /// </summary>
        public DateTime PreviousStartDate { get; private set; }

        public DateTime PreviousEndDate { get; private set; }

        /// <summary>
        /// True shows the result in a table; false sends it by e-mail.
        /// </summary>
        public bool LocalOutput
        {
            get => GetProperty<bool>();
            set
            {
                SetProperty(value);
                // The e-mail panels and the table panel always have opposite visibility.
                var emailVisibility = value ? ENVisibility.Collapsed : ENVisibility.Visible;
                EmailPanelVisibility = emailVisibility;
                EmailCompletePanelVisibility = emailVisibility;
                TablePanelVisibility = value ? ENVisibility.Visible : ENVisibility.Collapsed;
                LocalOutputChanged?.Invoke(this, new LocalOutputChanged(value ? ENVisibility.Visible : ENVisibility.Collapsed));
            }
        }

        public string EmailAddresses
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public ReportFormat Format
        {
            get => GetProperty<ReportFormat>();
            set
            {
                SetProperty(value);
                if (ReportOptions != null)
                {
                    // The options store the enum's numeric value as text.
                    ReportOptions.ReportFormat = ((int)value).ToString();
                }

                // The chosen format's button shows as active.
                PdfPanel?.RemoveUserClass(ActiveClass);
                ExcelPanel?.RemoveUserClass(ActiveClass);
                (value == ReportFormat.PDF ? PdfPanel : ExcelPanel)?.AddUserClass(ActiveClass);
            }
        }

        public NStackPanel PdfPanel { get; set; }

        public NStackPanel ExcelPanel { get; set; }

        public ENVisibility EmailPanelVisibility
        {
            get => GetProperty<ENVisibility>();
            set => SetProperty(value);
        }

        public ENVisibility EmailCompletePanelVisibility
        {
            get => GetProperty<ENVisibility>();
            set => SetProperty(value);
        }

        public ENVisibility TablePanelVisibility
        {
            get => GetProperty<ENVisibility>();
            set => SetProperty(value);
        }

        public bool EnableNextButton
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool EnableCancelButton
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool EnableExpand
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool EnableCollapse
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool EnableSelectAll
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool IsHattrix
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool IsCardTypeReport
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool DisableExportToPDF
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool ReportExceedsLimit
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public IList<DataRootModel> DataRoots { get; set; }

        /// <summary>
        /// The tick state of each door, by data root. LoadDoorData rebuilds it with every door
        /// unticked.
        /// </summary>
        public IDictionary<DataRootModel, IDictionary<IComponent, bool>> CheckedDoorsBySites { get; set; }

        public IDictionary<DataRootModel, IDictionary<IComponent, bool>> CheckedInputsBySites { get; set; }

        public IDictionary<DataRootModel, IDictionary<IComponent, bool>> CheckedRelaysBySites { get; set; }

        public IDictionary<DataRootModel, IDictionary<IComponent, bool>> CheckedControllersBySites { get; set; }

        public IDictionary<OperatorInfoFieldModel, bool> CheckedOperators { get; set; }

        public IDictionary<CardTypesModel, bool> CheckedCardTypes { get; set; }

        /// <summary>
        /// The access levels offered under each data root, read by LoadData.
        /// </summary>
        public IDictionary<DataRootModel, IEnumerable<AccessLevelFieldModel>> AccessLevelsBySites { get; set; }

        public IDictionary<DataRootModel, IDictionary<AccessLevelFieldModel, bool>> CheckedAccessLevelsBySites { get; set; }

        public IEnumerable<CardTypesModel> CardTypes { get; set; }

        public IEnumerable<CardFilterModel> CardFilterList { get; set; }

        public IEnumerable<CardInfoLabelModel> CardHolderAdditionalInformationLabels { get; set; }

        public NComboBoxItem SelectedCardType
        {
            get => GetProperty<NComboBoxItem>();
            set => SetProperty(value);
        }

        public NComboBoxItem SelectedFilter
        {
            get => GetProperty<NComboBoxItem>();
            set => SetProperty(value);
        }

        public NComboBoxItem SelectedCardHolderFieldFilter
        {
            get => GetProperty<NComboBoxItem>();
            set => SetProperty(value);
        }

        public string SelectedCardHolderFieldFilterValue
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The column header menu items of the customize step (checked: the column is shown).
        /// </summary>
        public IEnumerable<ContextMenuItemModelBase> SelectedColumnsToShow { get; set; }

        /// <summary>
        /// The columns of the customize step's table, in the order the operator left them.
        /// </summary>
        public IEnumerable<TableListColumn> ColumnDisplayOrder { get; set; }

        /// <summary>
        /// The display names of the columns shown.
        /// </summary>
        public List<string> ColumnsToShowList { get; set; }

        /// <summary>
        /// Cleared by ResetReportResults and rebuilt by GetEventListAsync.
        /// </summary>
        public List<ReportFieldModel> ReportResults { get; }

        /// <summary>
        /// The rows as text, for the Excel and PDF exports, in the order of ResultHeaders.
        /// </summary>
        public List<ICollection<string>> ResultData { get; }

        /// <summary>
        /// Replaced by LoadExcelHeader on each export preparation.
        /// </summary>
        public List<string> ResultHeaders { get; set; }

        /// <summary>
        /// The card holder pictures (JPEG) by the rows that show them.
        /// </summary>
        public Dictionary<List<int>, byte[]> ResultDataImagePerRows { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Each wizard runs its own query and is expected to set ReportId for the event list.
        /// </summary>
        public abstract Task ExecuteReportQueryAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Empty in the base class, so a wizard that does not override it leaves Next unchanged.
        /// </summary>
        public virtual void CheckReportTypeNextEnabled()
        {
        }

        /// <summary>
        /// Next is enabled when a category is chosen (reports that choose them) and, for e-mail
        /// output, an address is given.
        /// </summary>
        public void ValidateNextButtonState()
        {
            // A null category list means the report does not choose categories and passes. An
            // empty list fails. Table output passes without addresses, while e-mail output with
            // only blanks fails.
            EnableNextButton = (EventSelectionList == null || EventSelectionList.Any())
                && (LocalOutput || !string.IsNullOrWhiteSpace(EmailAddresses));
        }

        public void SetPreviousDateTime()
        {
            // A null date is stored as DateTime.MinValue.
            PreviousStartDate = StartDateTime.GetValueOrDefault();
            PreviousEndDate = EndDateTime.GetValueOrDefault();
        }

        /// <summary>
        /// Reads what the filter steps offer: the data roots, card types and filters, the card
        /// information labels and the access levels of each data root.
        /// </summary>
        public async Task LoadData(CancellationToken cancellationToken = default(CancellationToken))
        {
            // The comparison with true turns a null flag into false. The cast assumes the login
            // system is a SystemModel.
            IsHattrix = ((SystemModel)ApplicationContext.SmartService.LoginOptions.System).IsHattrix == true;
            DataRoots = (await ApplicationContext.SystemService.GetDataRootsAsync(cancellationToken)).ToList();
            CardTypes = await ApplicationContext.CardholderService.GetTypeListAsync(cancellationToken);
            CardFilterList = await ApplicationContext.CardholderService.GetFilterListAsync(cancellationToken);
            CardHolderAdditionalInformationLabels = await ApplicationContext.CardholderService.GetInfoLabelsAsync(cancellationToken);
            // Every card type starts unticked. ToDictionary throws on two equal card type models.
            CheckedCardTypes = CardTypes.ToDictionary(c => c, c => false);

            // New dictionaries replace earlier ticks. The access levels are read one data root
            // after another, one call each.
            AccessLevelsBySites = new Dictionary<DataRootModel, IEnumerable<AccessLevelFieldModel>>();
            CheckedAccessLevelsBySites = new Dictionary<DataRootModel, IDictionary<AccessLevelFieldModel, bool>>();
            foreach (var dataRoot in DataRoots)
            {
                var accessLevels = (await ApplicationContext.AccessLevelService.GetListByOwnerAsync(dataRoot.Id, cancellationToken)).ToList();
                AccessLevelsBySites.Add(dataRoot, accessLevels);
                CheckedAccessLevelsBySites.Add(dataRoot, accessLevels.ToDictionary(a => a, a => false));
            }

            // Expand, collapse and select all are enabled only when there is at least one data
            // root.
            var anyRoot = DataRoots.Any();
            EnableExpand = anyRoot;
            EnableCollapse = anyRoot;
            EnableSelectAll = anyRoot;
        }

        /// <summary>
        /// Rebuilds the door tick tables, one per data root, every door unticked.
        /// </summary>
        public async Task LoadDoorData(CancellationToken cancellationToken)
        {
            CheckedDoorsBySites = new Dictionary<DataRootModel, IDictionary<IComponent, bool>>();
            // With DataRoots null, as before LoadData, the tables end up empty.
            foreach (var dataRoot in DataRoots ?? new List<DataRootModel>())
            {
                var doors = await ApplicationContext.DoorService.GetListBySiteAsync(dataRoot.Id, cancellationToken);
                // The doors are stored as IComponent so the dictionary has the same type as those
                // of inputs, relays and controllers.
                CheckedDoorsBySites.Add(dataRoot, doors.ToDictionary(d => (IComponent)d, d => false));
            }
        }

        public IEnumerable<int> GetCardTypeIds()
        {
            return CheckedCardTypes.Where(c => c.Value).Select(c => c.Key.Id).ToList();
        }

        public IEnumerable<int> GetAccessLevelsIds()
        {
            // The same access level can be ticked under two data roots. Distinct keeps it once, so
            // id 5 ticked under two roots gives a single 5.
            return CheckedAccessLevelsBySites.SelectMany(s => s.Value).Where(a => a.Value).Select(a => a.Key.Id).Distinct().ToList();
        }

        /// <summary>
        /// The columns the customize step offers: the event columns for an event report, the card
        /// holder's (and the door, card type or access level of the row) for a card holder report.
        /// Those of ColumnsToShowList show by default.
        /// </summary>
        public virtual Action<TableListColumnBuilder<ReportFieldModel>> GetColumns()
        {
            // The delegate reads ReportType and ColumnsToShowList when the builder runs it, not
            // when GetColumns is called.
            return builder =>
            {
                if (ReportType == ReportType.QuickReport)
                {
                    // The date column is always shown and frozen on the left. The other columns
                    // show only if their display name is in ColumnsToShowList.
                    builder.Create(c => c.ReportTableFieldModel.EventDate, SR.Date, true, ENColumnFreezeMode.Left, false);
                    builder.Create(c => c.ReportTableFieldModel.EventTime, SR.Time, ColumnsToShowList.Contains(SR.Time));
                    builder.Create(c => c.ReportTableFieldModel.EventText, SR.Event, ColumnsToShowList.Contains(SR.Event));
                    builder.Create(c => c.ReportTableFieldModel.Description, SR.Description, ColumnsToShowList.Contains(SR.Description));
                    return;
                }

                // Every report other than the quick report is built on card holder columns, with
                // the name always shown and frozen on the left.
                builder.Create(c => c.CardFieldModel.UserName, SR.Name, true, ENColumnFreezeMode.Left, false);
                builder.Create(c => c.CardFieldModel.CardNumber, SR.CardNumber, ColumnsToShowList.Contains(SR.CardNumber));
                builder.Create(c => c.CardholderPicture, SR.Photo, ColumnsToShowList.Contains(SR.Photo));
                // Custom and component report types add no column beyond name, card number and
                // photo.
                switch (ReportType)
                {
                    case ReportType.CardHolderDoorReport:
                        builder.Create(c => c.CardByDoorsModel.DoorDescription, SR.Door, true);
                        break;
                    case ReportType.CardHolderCardTypeReport:
                        builder.Create(c => c.CardByCardTypeModel.CardTypeDescription, SR.CardType, true);
                        break;
                    case ReportType.CardHolderAccessLevelReport:
                        builder.Create(c => c.CardByAccessLevelModel.AccessLevelDescription, SR.AccessLevel, true);
                        break;
                }
            };
        }

        /// <summary>
        /// Back to the default columns of the report before the customize step builds its table.
        /// </summary>
        public void SetDefaultColumnsForSelector()
        {
            // Clearing first keeps repeated calls from adding the defaults twice.
            ColumnsToShowList.Clear();
            if (ReportType == ReportType.QuickReport)
            {
                ColumnsToShowList.AddRange(new[] { SR.Date, SR.Time, SR.Event, SR.Description });
            }
            else
            {
                ColumnsToShowList.AddRange(new[] { SR.Name, SR.CardNumber });
            }
        }

        /// <summary>
        /// The export headers: the shown columns, in the order of the customize step's table.
        /// </summary>
        public void LoadExcelHeader()
        {
            // When SelectedColumnsToShow is null, shown is null and every column is kept. Menu
            // items that are not ContextMenuItemModel are ignored.
            var shown = SelectedColumnsToShow?.OfType<ContextMenuItemModel>().Where(i => i.IsChecked == true).Select(i => i.Text).ToList();
            ResultHeaders = (ColumnDisplayOrder ?? Enumerable.Empty<TableListColumn>())
                .Select(c => c.GetDisplayName())
                .Where(n => shown == null || shown.Contains(n))
                .ToList();
            // ColumnsToShowList is set to the headers, so a later GetColumns shows the same
            // columns by default.
            ColumnsToShowList = ResultHeaders.ToList();
        }

        /// <summary>
        /// Writes each row's shown columns as text for the exports, in the header order.
        /// </summary>
        public void LoadResultInfo()
        {
            LoadExcelHeader();
            // Matching is done by display name, so two columns sharing a name are both kept.
            var columns = (ColumnDisplayOrder ?? Enumerable.Empty<TableListColumn>()).Where(c => ResultHeaders.Contains(c.GetDisplayName())).ToList();
            // With no matching column, ResultData keeps its earlier rows instead of being emptied.
            if (!columns.Any())
            {
                return;
            }

            ResultData.Clear();
            foreach (var row in ReportResults)
            {
                // A null value or a picture gives empty text, so the photo column exports as blank
                // cells.
                ResultData.Add(columns.Select(c => c.Property.GetValue(row) is object value && !(value is Nevron.Nov.Graphics.NImage) ? value.ToString() : string.Empty).ToList());
            }
        }

        public void ResetReportResults()
        {
            ReportResults.Clear();
            ResultData.Clear();
            ResultDataImagePerRows.Clear();
            StopReport = false;
        }

        public async Task CancelReportAsync(CancellationToken cancellationToken)
        {
            StopReport = true;
            // StopReport is set before the call, so it holds even if the service call fails.
            await ApplicationContext.ReportService.CancelReportAsync(ReportId.ToString(), "1", cancellationToken);
        }

        /// <summary>
        /// Waits until the events of the report (as many as the server's report state counts) have
        /// reached the report's event list, then shows them. False when cancelled.
        /// </summary>
        public async Task<bool> GetAllEventsAsync(CancellationToken cancellationToken)
        {
            try
            {
                var state = await ApplicationContext.ReportService.GetReportStateAsync(ReportId.ToString(), cancellationToken);
                // A null state gives a count of 0, and the wait is skipped.
                var count = state?.ReportItem ?? 0;
                // The count is checked every 100 ms with no limit other than the token. With 250
                // expected and 200 received, it keeps waiting.
                while (ReportEvents().Count < count)
                {
                    await Task.Delay(100, cancellationToken);
                }

                await GetEventListAsync(cancellationToken);
                return true;
            }
            catch (OperationCanceledException)
            {
                // Only cancellation is caught. It marks the report stopped and returns false, and
                // any other exception reaches the caller.
                StopReport = true;
                return false;
            }
        }

        /// <summary>
        /// The rows of the events the report received so far.
        /// </summary>
        public Task GetEventListAsync(CancellationToken cancellationToken)
        {
            // The rows are rebuilt from scratch from every event received so far, and the method
            // finishes synchronously.
            ReportResults.Clear();
            foreach (var item in ReportEvents())
            {
                ReportResults.Add(new ReportFieldModel
                {
                    ReportTableFieldModel = new ReportTableFieldModel
                    {
                        EventDate = item.EventDateTime?.ToShortDateString(),
                        EventTime = item.EventDateTime?.ToLongTimeString(),
                        EventText = item.EventText,
                        Description = string.Join(" ", new[] { item.Parameter1Text, item.Parameter2Text, item.Parameter3Text, item.Parameter4Text }.Where(t => !string.IsNullOrEmpty(t)))
                    }
                });
            }

            return Task.CompletedTask;
        }

        private List<SmartService.Client.Business.Models.Events.EventInfoModel> ReportEvents()
        {
            // A report with no entry yet gives an empty list instead of throwing.
            return ApplicationContext.EventsViewModel.ReportItemList.TryGetValue(ReportId, out var events)
                ? events
                : new List<SmartService.Client.Business.Models.Events.EventInfoModel>();
        }

        /// <summary>
        /// Writes the result as a PDF where the operator chooses (the window manager asks).
        /// </summary>
        public void ExportToPdf()
        {
            var exportModel = new ExportModel
            {
                Title = ReportTitle(),
                ExportContentModels = new List<ExportContentModel>
                {
                    new ExportContentModel
                    {
                        ExportDataModels = new List<ExportDataModel>
                        {
                            new ExportDataModel
                            {
                                // The header and the rows are copied, and each cell becomes an
                                // object, as the export model needs.
                                Header = ResultHeaders.ToList(),
                                Body = ResultData.Select(r => r.Cast<object>().ToList()).ToList()
                            }
                        }
                    }
                }
            };
            // The second argument is true when more than four columns are exported.
            ApplicationContext.WindowManager.SavePdfFileDialog(exportModel, ResultHeaders.Count > 4);
        }

        public void ExportToExcel(string path)
        {
            // Needs LoadResultInfo first; otherwise ResultData and ResultHeaders hold older or
            // empty content.
            ApplicationContext.ImportExportService.ExportToExcel(path, ResultData, ResultHeaders);
        }

        private string ReportTitle()
        {
            // The card holder report types all fall to the default title.
            switch (ReportType)
            {
                case ReportType.QuickReport:
                    return SR.QuickReport;
                case ReportType.CustomReport:
                    return SR.CustomReportTitle;
                case ReportType.ComponentReportBasedOnAccessLevel:
                case ReportType.ComponentReportBasedOnCardType:
                    return SR.ComponentReportTitle;
                default:
                    return SR.CardholderReport;
            }
        }

        #endregion
    }
}
