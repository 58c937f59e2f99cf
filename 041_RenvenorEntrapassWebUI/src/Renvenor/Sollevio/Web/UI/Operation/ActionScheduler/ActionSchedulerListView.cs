/*
 * Shows the scheduled actions as a searchable table inside a tab, with add, edit, delete and
 * PDF/Excel export. The constructor builds the toolbar and table, binds their visibility and
 * enabled flags one-way to the list view model, and wires the commands. Created then loads the
 * data and defines the table's columns. Row clicks, the context menu and the search box feed the
 * view model's selected id and filter, which the detail views and delete then use. After a delete
 * or a detail view closing with OK, UpdateTable rebuilds the table from the view model and
 * reselects the row by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Grid;
using Nevron.Nov.IO;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.Business.Models.Export;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.AutoComplete;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Controls.TableListView;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.ActionScheduler.DetailView;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Operation.ActionScheduler
{
    /// <summary>
    /// Tab view for the Operation / ActionScheduler section; the tab host takes the toolbar from
    /// GetTopWidget and the table container from GetCenterWidget.
    /// </summary>
    public class ActionSchedulerListView : TabViewBase
    {
        /// <summary>
        /// Holds the loaded list, the filter, the selected id, deletion, Excel export and the
        /// visibility and enabled flags that the bindings read.
        /// </summary>
        private readonly ActionSchedulerListViewModel viewModel;
        /// <summary>
        /// Passed to every detail view this list opens, so the list and its detail views share one
        /// instance.
        /// </summary>
        private readonly ActionSchedulerMetaDataViewModel metaDataViewModel;
        private List<ContextMenuItemModelBase> rightClickContext;
        private bool allowInitializeRowTags = true;
        private bool rowAlreadyRebuilded;
        private bool selected;
        private NStackPanel topMainPanel;
        private NStackPanel leftMainPanel;
        private NDockPanel tableContainer;
        private NSingleVisiblePanel listViewPanel;
        private NStackPanel topListViewPanel;
        private NStackPanel editDeleteButtonPanel;
        private NStackPanel searchBoxPanel;
        private NStackPanel tablePanel;
        private NStackPanel headerLeftControlGroupPanel;
        private NStackPanel saveExportPanel;
        private CImageSecondaryButton listViewDeleteButton;
        private CImageSecondaryButton listViewEditButton;
        private CImageButton listViewAddButton;
        private AutoCompleteControl searchTextBox;
        private TableListView tableListView;
        private CH1Label noResults;
        private CH1Label noActionSchedule;
        private CH4Label selectedYearLabel;
        private CImageSecondaryButton exportToExcelButton;
        private CImageSecondaryButton exportToPDFButton;
        private ContextMenuItemModel editContextModel;
        private ContextMenuItemModel deleteContextModel;
        private NScrollContent scrollContent;
        /// <summary>
        /// The order matters: both view models must exist before the controls, and bindings and
        /// commands attach to controls that only exist once InitializeComponents has run.
        /// </summary>
        public ActionSchedulerListView()
            : base(ViewNameHelper.CreateViewName(ViewTopSection.Operation,
                                                 ViewSubSection.ActionScheduler))
        {
            Title = SR.ActionScheduler;

            metaDataViewModel = new ActionSchedulerMetaDataViewModel();
            viewModel = new ActionSchedulerListViewModel(metaDataViewModel);

            InitializeComponents();
            InitializeBindings();
            InitializeCommands();

            IsScrollable = false;
        }

        /// <summary>
        /// The getter always returns the fixed help path; a value passed to the setter goes to the
        /// base but is never read back here.
        /// </summary>
        public override string Help
        {
            get { return GetHelpFilePath.ActionSchedulerView; }
            set { base.Help = value; }
        }

        /// <summary>
        /// Loads the data after the view is created. If the view's token is cancelled, the load
        /// ends quietly and the columns are never defined. The finally block clears the busy flag
        /// on success, on cancellation and on any other exception.
        /// </summary>
        public override async void Created()
        {
            try
            {
                IsBusy = true;

                await viewModel.LoadAsync(CancellationToken);
                // Pushed through the one-way binding, so the edit/delete row is hidden right after
                // loading.
                viewModel.EditDeletePanelVisibility = ENVisibility.Hidden;

                InitializeTableDataSource();
            }
            catch (OperationCanceledException)
            {
                return;
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Every binding here is one-way: changes to a view model property update the widget, and
        /// nothing flows back from the widget.
        /// </summary>
        private void InitializeBindings()
        {
            // Binds the table's underlying widget rather than the TableListView wrapper itself.
            this.Binding(viewModel, m => m.TableListViewVisibility)
                .On(tableListView.GetWidget(), t => t.Visibility)
                .OneWay();

            this.Binding(viewModel, m => m.NoActionScheduleVisibility)
                .On(noActionSchedule, t => t.Visibility)
                .OneWay();

            this.Binding(viewModel, m => m.EditDeletePanelVisibility)
                .On(editDeleteButtonPanel, t => t.Visibility)
                .OneWay();

            this.Binding(viewModel, m => m.NoResultsVisibility)
                .On(noResults, t => t.Visibility)
                .OneWay();

            this.Binding(viewModel, m => m.ExportToExcelEnabled)
                .On(exportToExcelButton, t => t.Enabled)
                .OneWay();

            this.Binding(viewModel, m => m.ExportToPdfEnabled)
                .On(exportToPDFButton, t => t.Enabled)
                .OneWay();
        }

        /// <summary>
        /// The Add button opens an empty detail view, Edit opens the selected record, and Delete
        /// asks for confirmation. The PDF button is a plain command; the Excel button is wired
        /// through its Click event in InitializeTopSection instead.
        /// </summary>
        private void InitializeCommands()
        {
            this.Command(viewModel, m => () => { Navigation.PushView(() => new ActionSchedulerDetailView(metaDataViewModel)); })
                .ClickOn(listViewAddButton);

            // Requires a selected row: reading .Value on a null selected id throws
            // InvalidOperationException.
            this.Command(viewModel, m => () =>
                        {
                            Navigation.PushView(
                                () => new ActionSchedulerDetailView(viewModel.SelectedActionSchedulerId.Value,
                                                                    metaDataViewModel));
                        })
                .ClickOn(listViewEditButton);

            this.Command(viewModel, m => async () =>
                        {
                            IsBusy = false;
                            await DeleteWindow();
                        })
                .ClickOn(listViewDeleteButton);

            Command(SaveToFile).ClickOn(exportToPDFButton);
        }

        /// <summary>
        /// The columns follow the same field order as each export row in CreateExportModel.
        /// OperatorName and RecurringCount also pass the default freeze mode, an extra flag and a
        /// CStringColumnFormat.
        /// </summary>
        private void InitializeTableDataSource()
        {
            tableListView.SetDataSource(viewModel.ListItemViewModel, b =>
                {
                    b.Create(p => p.Model.OperatorName, SR.RequestedBy, true, default(ENColumnFreezeMode), true, new CStringColumnFormat());
                    b.Create(p => p.Model.StartDate, SR.DateTime, true);
                    b.Create(p => p.Model.GroupDescription, SR.ActionTag, true);
                    b.Create(p => p.Model.Description, SR.ActionName, true);
                    b.Create(p => p.ActionTypeText, SR.ActionType, true);
                    b.Create(p => p.ComponentText, SR.Component, true);
                    b.Create(p => p.RecurringType, SR.Recurring, true);
                    b.Create(p => p.RecurringCount, SR.RecurringCount, true, default(ENColumnFreezeMode), true, new CStringColumnFormat());
                });
        }

        /// <summary>
        /// Runs as the user types. It does nothing while the "no actions scheduled" message is
        /// showing; otherwise the view model filters its list and UpdateTable rebinds the table to
        /// the filtered items.
        /// </summary>
        private void SearchTextBox_SearchCompleted(object sender, AutoCompleteEventArgs e)
        {
            if (viewModel.NoActionScheduleVisibility != ENVisibility.Visible)
            {
                viewModel.FilterTableListView(e.AutoSearchBoxText);
                UpdateTable();
            }
        }

        /// <summary>
        /// Assumes each row object is a ListItemViewModel. The selection is stored first, then the
        /// detail view is opened for that id.
        /// </summary>
        private void TableListView_RowDoubleClick(object sender, object e)
        {
            viewModel.SelectedActionSchedulerId = ((ListItemViewModel) e).Model.Id;
            Navigation.PushView(() => new ActionSchedulerDetailView(viewModel.SelectedActionSchedulerId.Value, metaDataViewModel));
        }

        /// <summary>
        /// A null row clears the selection, so a later UpdateTable selects no row and the Edit
        /// command has no id to open.
        /// </summary>
        private void TableListView_RowClick(object sender, object e)
        {
            viewModel.SelectedActionSchedulerId = e == null ? (int?)null : ((ListItemViewModel)e).Model.Id;
        }

        /// <summary>
        /// Menu items are matched by reference against the two models created in
        /// InitializeTableListView. Edit opens the currently selected id; any other item is
        /// ignored.
        /// </summary>
        private async void TableListView_RowContextMenuClick(object sender, ContextMenuEventArgs e)
        {
            if (e.Item == editContextModel)
            {
                Navigation.PushView(() => new ActionSchedulerDetailView(viewModel.SelectedActionSchedulerId.Value, metaDataViewModel));
            }
            else if (e.Item == deleteContextModel)
            {
                await DeleteWindow();
            }
        }

        /// <summary>
        /// The confirmation window's result is read at once, and only OK goes on to delete. After a
        /// successful delete the table is rebuilt from the view model's list. Cancellation returns
        /// without rebuilding, and the finally block clears the busy flag either way.
        /// </summary>
        private async System.Threading.Tasks.Task DeleteWindow()
        {
            IsBusy = false;
            if (ApplicationContext.Current.WindowManager.ShowDeleteConfirmation(null, SR.DeleteAction,
                    SR.DoYouWantToDeleteThisAction).WindowResult == ENWindowResult.OK)
            {
                try
                {
                    IsBusy = true;

                    await viewModel.DeleteAsync(CancellationToken);
                    UpdateTable();
                }
                catch (OperationCanceledException)
                {
                    return;
                }
                finally
                {
                    IsBusy = false;
                }
            }
        }

        /// <summary>
        /// ToList gives the table a new list, so later changes to the view model's collection stay
        /// hidden until the next call. Reselecting compares each Id with the nullable selected id.
        /// For example, if the selection is 42 and row 42 survives the filter, it gets highlighted.
        /// If row 42 was filtered out, or the selection is null, FirstOrDefault returns null and no
        /// row is selected.
        /// </summary>
        private void UpdateTable()
        {
            tableListView.DataSource = viewModel.ListItemViewModel.ToList();
            tableListView.Update();
            tableListView.SelectedObject = viewModel.ListItemViewModel.FirstOrDefault(
                q => q.Model.Id == viewModel.SelectedActionSchedulerId);
        }

        /// <summary>
        /// Only an OK result calls base.Resume, reloads the data and refreshes the table; any other
        /// result leaves the view as it was.
        /// </summary>
        public override async void Resume(ENWindowResult windowResult, object data)
        {
            if (windowResult == ENWindowResult.OK)
            {
                base.Resume(windowResult, data);

                try
                {
                    IsBusy = true;
                    // The detail view returns the id of the saved record as data when the result
                    // is OK. It becomes the selection so the reload highlights that row. Any
                    // other result leaves the list untouched.
                    viewModel.SelectedActionSchedulerId = (int)data;
                    // The reload runs with the new selection already set, so the UpdateTable that
                    // follows highlights the saved record.
                    await viewModel.LoadAsync(CancellationToken);
                    UpdateTable();
                    IsBusy = false;
                }
                catch (OperationCanceledException)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Offers a single xlsx filter (index 0). The dialog opens asynchronously, and the chosen
        /// path is handled in SaveExcelFileDialog_Closed.
        /// </summary>
        private void ExportButton_Click(NEventArgs arg)
        {
            NSaveFileDialog exportActionSchedulerListSaveDialog = new NSaveFileDialog();
            exportActionSchedulerListSaveDialog.FileTypes = new[] { new NFileDialogFileType(SR.ExcelFiles, new[] { "xlsx" }) };
            exportActionSchedulerListSaveDialog.SelectedFilter = 0;
            exportActionSchedulerListSaveDialog.DefaultExtension = "xlsx";
            exportActionSchedulerListSaveDialog.Title = SR.Save;

            exportActionSchedulerListSaveDialog.Closed += SaveExcelFileDialog_Closed;
            exportActionSchedulerListSaveDialog.RequestShow();
        }

        /// <summary>
        /// The page orientation comes from the header count of the first data model: more than 10
        /// headers gives landscape. For example, 8 headers gives portrait and 11 gives landscape.
        /// </summary>
        private void SaveToFile()
        {
            var exportModel = CreateExportModel();
            bool isLandscape = exportModel.ExportContentModels.FirstOrDefault().ExportDataModels.First().Header.Count() > 10;
            ApplicationContext.Current.WindowManager.SavePdfFileDialog(exportModel, isLandscape);
        }
        
        /// <summary>
        /// Rows are read from the table's current DataSource, so the PDF contains only the rows
        /// that pass the active search filter, in table order.
        /// </summary>
        private ExportModel CreateExportModel()
        {
            var cols = new List<string>();
            var rows = new List<List<string>>();
            // Headers are the Excel export's, in the same fixed field order as each row below, so
            // header and cell positions in the export match whatever the grid's column display order is.
            cols.AddRange(viewModel.ExcelHeaders);
            foreach (var item in tableListView.DataSource)
            {
                // The `as` cast yields null for any item that is not a ListItemViewModel; the
                // property reads in the row initializer then depend on every item being one.
                var lvItem = item as ListItemViewModel;
                var row = new List<string>
                {
                    lvItem.Model.OperatorName,
                    lvItem.Model.StartDate.ToString(),
                    lvItem.Model.GroupDescription,
                    lvItem.Model.Description,
                    lvItem.ActionTypeText,
                    lvItem.ComponentText,
                    lvItem.RecurringType,
                    lvItem.RecurringCount,
                };

                rows.Add(row);
            }

            var exportDataModel = new ExportDataModel
            {
                Header = cols,
                Body = rows,
            };
            var exportContentModel = new ExportContentModel
            {
                ExportDataModels = new List<ExportDataModel> { exportDataModel },
            };
            // The logo is the operator panel's company logo re-encoded as JPEG with default
            // encoder settings, embedded as raw bytes.
            var exportModel = new ExportModel
            {
                Title = SR.ActionScheduler,
                Logo = ApplicationContext.Current.OperatorDockPanelViewModel.CompanyLogo.ImageSource.GetEncodedData(Nevron.Nov.Graphics.NImageFormat.Jpeg, new Nevron.Nov.Graphics.NJpegEncoderSettings()).Data,
                ExportContentModels = new List<ExportContentModel> { exportContentModel }
            };

            return exportModel;
        }

        /// <summary>
        /// Only an OK result exports; the chosen path is handed to the view model, which writes the
        /// Excel file.
        /// </summary>
        private void SaveExcelFileDialog_Closed(NSaveFileDialogResult arg)
        {
            if (arg.Result == ENCommonDialogResult.OK)
            {
                viewModel.ExportToExcel(arg.File.Path);
            }
        }

        /// <summary>
        /// Both widgets returned to the tab host are built in the constructor via
        /// InitializeComponents.
        /// </summary>
        public override NWidget GetCenterWidget()
        {
            return tableContainer;
        }

        public override NWidget GetTopWidget()
        {
            return topMainPanel;
        }

        private void InitializeComponents()
        {
            InitializeTopSection();
            InitializeTableListView();
        }

        /// <summary>
        /// topMainPanel stacks two rows vertically. The first row runs left to right: the Add and
        /// export group, then the search box. Because FillMode and FitMode are Last, the search
        /// panel absorbs or gives up the remaining width. The second row holds edit and delete.
        /// </summary>
        private void InitializeTopSection()
        {
            topMainPanel = new NStackPanel() { UserClass = "ActionSchedulerTopMainPanel" };
            topListViewPanel = new NStackPanel();
            topListViewPanel.Direction = ENHVDirection.LeftToRight;
            topListViewPanel.FillMode = ENStackFillMode.Last;
            topListViewPanel.FitMode = ENStackFitMode.Last;
            searchBoxPanel = new NStackPanel() { HorizontalPlacement = ENHorizontalPlacement.Right };

            headerLeftControlGroupPanel = new NStackPanel();
            headerLeftControlGroupPanel.Direction = ENHVDirection.LeftToRight;
            headerLeftControlGroupPanel.HorizontalSpacing = 30;

            listViewAddButton = CImageButton.CreateButton<CImageButton>(ButtonActionType.Add, string.Empty);

            saveExportPanel = new NStackPanel();
            saveExportPanel.Direction = ENHVDirection.LeftToRight;
            saveExportPanel.HorizontalSpacing = 10;

            CreateExportToExcelButton();
            exportToExcelButton.Click += ExportButton_Click;

            CreateExportToPDFButton();

            // PDF is added before Excel, so the PDF button appears to the left.
            saveExportPanel.Add(exportToPDFButton);
            saveExportPanel.Add(exportToExcelButton);

            headerLeftControlGroupPanel.Add(listViewAddButton);
            headerLeftControlGroupPanel.Add(saveExportPanel);

            searchTextBox = this.CreateControl(() =>
                new AutoCompleteControl(null,
                                        null,
                                        SR.SearchHint));

            searchTextBox.AutoSearchType = AutoSearchOption.OnTyping;
            searchTextBox.FilterChanged += SearchTextBox_SearchCompleted;
            searchBoxPanel.Add(searchTextBox);

            topListViewPanel.Add(headerLeftControlGroupPanel);
            topListViewPanel.Add(searchBoxPanel);

            editDeleteButtonPanel = new NStackPanel();
            editDeleteButtonPanel.Direction = ENHVDirection.LeftToRight;
            // Starts hidden; after that, its visibility follows the bound
            // EditDeletePanelVisibility flag.
            editDeleteButtonPanel.Visibility = ENVisibility.Hidden;

            listViewEditButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Edit, "");
            listViewDeleteButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Delete, "");

            // A missing operator counts as Hidden. In that case add, edit and delete are disabled,
            // while search and export stay available. Any other right leaves the three buttons
            // enabled.
            if ((ApplicationContext.Current.SmartService.Operator?.ActionSchedulerRight ?? AccessExtendedRights.Hidden) ==
                    AccessExtendedRights.Hidden)
            {
                listViewEditButton.Enabled = false;
                listViewDeleteButton.Enabled = false;
                listViewAddButton.Enabled = false;
            }

            editDeleteButtonPanel.Add(listViewEditButton);
            editDeleteButtonPanel.Add(listViewDeleteButton);

            topMainPanel.Add(topListViewPanel);
            topMainPanel.Add(editDeleteButtonPanel);
        }

        private void CreateExportToPDFButton()
        {
            exportToPDFButton = new CImageSecondaryButton(CResources.Image_Various_pdf_normal_png, SR.ExportAsPDF)
            {
                InverseImage = CResources.Image_Various_pdf_inverse_png
            };
        }

        private void CreateExportToExcelButton()
        {
            exportToExcelButton = new CImageSecondaryButton(CResources.Image_Various_excel_normal_png, SR.ExportAsExcel)
            {
                InverseImage = CResources.Image_Various_excel_inverse_png
            };
        }

        /// <summary>
        /// The edit and delete menu models are kept in fields because RowContextMenuClick
        /// identifies the clicked item by reference.
        /// </summary>
        private void InitializeTableListView()
        {
            rightClickContext = new List<ContextMenuItemModelBase>();
            
            editContextModel = new ContextMenuItemModel(SR.Edit)
            {
                Icon = CImageBoxVariable.CreateImageBox(ImageType.Edit),
            };
            deleteContextModel = new ContextMenuItemModel(SR.Delete)
            {
                Icon = CImageBoxVariable.CreateImageBox(ImageType.Delete),
            };

            rightClickContext.Add(editContextModel);
            rightClickContext.Add(deleteContextModel);

            tablePanel = new NStackPanel() { HorizontalPlacement = ENHorizontalPlacement.Fit, VerticalPlacement = ENVerticalPlacement.Fit, FillMode = ENStackFillMode.Last };
            // Single selection keeps the view model's selected id to one record at a time.
            tableListView = this.CreateControl(() => new TableListView { DisplayHeaderContextMenu = false, SelectionMode = ENSelectionMode.Single });
            
            tableListView.RowContextMenuItem = rightClickContext;
            tableListView.RowDoubleClick += TableListView_RowDoubleClick;
            tableListView.RowClick += TableListView_RowClick;
            tableListView.RowContextMenuClick += TableListView_RowContextMenuClick;
            tablePanel.Add(tableListView);

            noResults = new CH1Label(SR.NoResultsFound)
            {
                TextAlignment = ENContentAlignment.MiddleCenter,
                HorizontalPlacement = ENHorizontalPlacement.Center,
                Visibility = ENVisibility.Collapsed,
                UserClass = "Italic",
            };
            noActionSchedule = new CH1Label(SR.ThereAreNoActionsScheduledInTheSystem)
            {
                TextAlignment = ENContentAlignment.MiddleCenter,
                HorizontalPlacement = ENHorizontalPlacement.Center,
                Visibility = ENVisibility.Collapsed,
                UserClass = "Italic"
            };

            // The table, the no-results label and the empty-list label all dock in the same center
            // area; which one shows depends on their bound visibility flags. Both labels start
            // collapsed.
            tableContainer = new NDockPanel() { HorizontalPlacement = ENHorizontalPlacement.Fit, VerticalPlacement = ENVerticalPlacement.Fit, UserClass = "ActionSchedulerTablePanel" };
            tableContainer.Add(tablePanel, ENDockArea.Center);
            tableContainer.Add(noResults, ENDockArea.Center);
            tableContainer.Add(noActionSchedule, ENDockArea.Center);
        }
    }
}
