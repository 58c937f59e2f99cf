/*
 * Backs the scheduled-action list screen. LoadAsync fills the shared metadata first, then fetches
 * the scheduled actions, sorts them and wraps each one in a ListItemViewModel.
 * TempListItemViewModel holds the full loaded set and ListItemViewModel holds the rows on screen.
 * FilterTableListView rebuilds the rows from the full set, and DeleteAsync removes the selected
 * entry from both sets before calling the service. The visibility and export flags follow whether
 * those collections are empty, and ExportToExcel writes the rows on screen under headers built in
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ActionScheduler;

namespace Renvenor.Entrapass.Web.UI.Operation.ActionScheduler
{
    public class ActionSchedulerListViewModel : ViewModelBase
    {
        #region Fields

        private ActionSchedulerMetaDataViewModel metaDataViewModel;

        #endregion

        public ActionSchedulerListViewModel(ActionSchedulerMetaDataViewModel metaDataViewModel)
        {
            // Shared metadata that supplies the enum display dictionaries for filtering and
            // receives the tag list rebuilt after load and delete.
            this.metaDataViewModel = metaDataViewModel;
            CreateExcelHeaders();
        }

        #region Properties

        public ENVisibility TableListViewVisibility
        {
            get { return GetProperty<ENVisibility>("TableListViewVisibility"); }
            set { SetProperty(value, "TableListViewVisibility"); }
        }

        public ENVisibility NoActionScheduleVisibility
        {
            get { return GetProperty<ENVisibility>("NoActionScheduleVisibility"); }
            set { SetProperty(value, "NoActionScheduleVisibility"); }
        }

        public ENVisibility EditDeletePanelVisibility
        {
            get { return GetProperty<ENVisibility>("EditDeletePanelVisibility"); }
            set { SetProperty(value, "EditDeletePanelVisibility"); }
        }

        public ENVisibility NoResultsVisibility
        {
            get { return GetProperty<ENVisibility>("NoResultsVisibility"); }
            set { SetProperty(value, "NoResultsVisibility"); }
        }

        public bool ExportToExcelEnabled
        {
            get { return GetProperty<bool>("ExportToExcelEnabled"); }
            set { SetProperty(value, "ExportToExcelEnabled"); }
        }

        public bool ExportToPdfEnabled
        {
            get { return GetProperty<bool>("ExportToPdfEnabled"); }
            set { SetProperty(value, "ExportToPdfEnabled"); }
        }
        public ICollection<ListItemViewModel> ListItemViewModel
        {
            get { return GetProperty<ICollection<ListItemViewModel>>("ListItemViewModel"); }
            set { SetProperty(value, "ListItemViewModel"); }
        }

        public ICollection<ListItemViewModel> TempListItemViewModel
        {
            get { return GetProperty<ICollection<ListItemViewModel>>("TempListItemViewModel"); }
            set { SetProperty(value, "TempListItemViewModel"); }
        }

        public ICollection<string> ExcelHeaders
        {
            get { return GetProperty<ICollection<string>>("ExcelHeaders"); }
            set { SetProperty(value, "ExcelHeaders"); }
        }

        public int? SelectedActionSchedulerId
        {
            get { return GetProperty<int?>("SelectedActionSchedulerId"); }
            set
            {
                SetProperty(value, "SelectedActionSchedulerId");
                // Selecting an id shows the edit/delete panel, and setting null hides it, so
                // DeleteAsync's reset also hides the panel.
                EditDeletePanelVisibility = value != null ? ENVisibility.Visible : ENVisibility.Hidden;
            }
        }
        #endregion

        #region Methods

        public void CreateExcelHeaders()
        {
            // The header order must match the column order of each row built in ExportToExcel;
            // changing one without the other misaligns the exported columns.
            ExcelHeaders = new List<string>()
            {
                Renvenor.Entrapass.Web.UI.Resources.SR.RequestedBy, Renvenor.Entrapass.Web.UI.Resources.SR.DateTime,
                Renvenor.Entrapass.Web.UI.Resources.SR.ActionTag, Renvenor.Entrapass.Web.UI.Resources.SR.ActionName,
                Renvenor.Entrapass.Web.UI.Resources.SR.ActionType, Renvenor.Entrapass.Web.UI.Resources.SR.Component,
                Renvenor.Entrapass.Web.UI.Resources.SR.Recurring, Renvenor.Entrapass.Web.UI.Resources.SR.RecurringCount
            };
        }

        /// <summary>
        /// Keeps an item when the filter text matches any of five fields: its action's display
        /// name, its recurring type's display name, its description, its group description or its
        /// component text. The Contains checks stop an item being added twice when several fields
        /// match. For example, text matching both the action name and the description still adds
        /// the item once. Matches keep the order of TempListItemViewModel.
        /// </summary>
        public void FilterTableListView(string filterText)
        {
            var filteredList = new List<ListItemViewModel>();

            foreach (var item in TempListItemViewModel)
            {
                // Action and recurring enums are matched through their display strings in the
                // metadata dictionaries, not through the enum values.
                if (metaDataViewModel.ScheduleActionDictionary
                    .FirstOrDefault(q => q.Key == item.Model.ScheduleAction)
                    .Value.ContainsIgnore(filterText))
                {
                    filteredList.Add(item);
                }

                if (metaDataViewModel.RecurringTypeDictionary
                    .FirstOrDefault(q => q.Key == item.Model.RecurringType)
                    .Value.ContainsIgnore(filterText))
                {
                    if (!filteredList.Contains(item))
                    {
                        filteredList.Add(item);
                    }
                }

                if (item.Model.Description.ContainsIgnore(filterText))
                {
                    if (!filteredList.Contains(item))
                    {
                        filteredList.Add(item);
                    }
                }

                if (item.Model.GroupDescription.ContainsIgnore(filterText))
                {
                    if (!filteredList.Contains(item))
                    {
                        filteredList.Add(item);
                    }
                }

                if (item.ComponentText.ContainsIgnore(filterText))
                {
                    if (!filteredList.Contains(item))
                    {
                        filteredList.Add(item);
                    }
                }
            }

            // An empty result shows the no-results message and disables both exports; the table's
            // own visibility is left unchanged.
            if (!filteredList.Any())
            {
                NoResultsVisibility = ENVisibility.Visible;
                ExportToExcelEnabled = false;
                ExportToPdfEnabled = false;
            }

            else
            {
                NoResultsVisibility = ENVisibility.Collapsed;
                ExportToExcelEnabled = true;
                ExportToPdfEnabled = true;
            }

            // Only the shown list is replaced. TempListItemViewModel keeps the full set, so each
            // new filter starts from every loaded item.
            ListItemViewModel = filteredList;
        }
        public async Task LoadAsync(CancellationToken cancellationToken)
        {
            // Hides any no-results message left over from an earlier filter before the list is
            // reloaded.
            NoResultsVisibility = ENVisibility.Collapsed;

            // Load All the enums and references
            await this.metaDataViewModel.LoadAsync(cancellationToken);

            // Load Dara related to Listing
            var actionSchedulerFieldModelList = (await Renvenor.Entrapass.Web.UI.ApplicationContext.Current.ActionSchedulerService.GetListAsync(cancellationToken))
                .OrderByDescending(x => x.StartDate ?? DateTime.MinValue).ToList();

            // Items keep the order sorted above: latest StartDate first, with null start dates
            // mapped to DateTime.MinValue so they come last.
            ListItemViewModel = new List<ListItemViewModel>();

            foreach (ActionSchedulerFieldModel actionScheduler in actionSchedulerFieldModelList)
            {
                // Each item is built with the metadata loaded just above.
                ListItemViewModel.Add(new ListItemViewModel(actionScheduler, metaDataViewModel));
            }

            // Both properties now point to the same list instance, until a filter assigns a new
            // list to ListItemViewModel.
            TempListItemViewModel = ListItemViewModel;
            // Rebuilds the tag choices from the freshly loaded items.
            metaDataViewModel.LoadActionSchedulerTag(ListItemViewModel);

            // With no scheduled actions the empty-state panel replaces the table and both exports
            // are disabled.
            if (ListItemViewModel.Any())
            {
                NoActionScheduleVisibility = ENVisibility.Collapsed;
                TableListViewVisibility = ENVisibility.Visible;
                ExportToExcelEnabled = true;
                ExportToPdfEnabled = true;
            }
            else
            {
                TableListViewVisibility = ENVisibility.Collapsed;
                NoActionScheduleVisibility = ENVisibility.Visible;
                ExportToExcelEnabled = false;
                ExportToPdfEnabled = false;
            }
        }

        /// <summary>
        /// Removes the selected entry from the shown list and the full list, then deletes it
        /// through the service and clears the selection.
        /// </summary>
        public async Task DeleteAsync(CancellationToken cancellationToken)
        {
            ListItemViewModel.Remove(
                ListItemViewModel.FirstOrDefault(q => q.Model.Id == SelectedActionSchedulerId));

            TempListItemViewModel.Remove(
                TempListItemViewModel.FirstOrDefault(q => q.Model.Id == SelectedActionSchedulerId));

            // SelectedActionSchedulerId must be set here, since .Value throws
            // InvalidOperationException when it is null.
            await Renvenor.Entrapass.Web.UI.ApplicationContext.Current.ActionSchedulerService.DeleteAsync(SelectedActionSchedulerId.Value,
                cancellationToken);
            SelectedActionSchedulerId = null;

            // Checks the full set, not the filtered rows. A filter that now shows nothing keeps
            // the table when other schedules still exist.
            if (!TempListItemViewModel.Any())
            {
                TableListViewVisibility = ENVisibility.Collapsed;
                NoActionScheduleVisibility = ENVisibility.Visible;
                ExportToExcelEnabled = false;
                ExportToPdfEnabled = false;
            }

            // Load Action Scheduler Tag else-wide when search the left over old scheduler tags will show up on the combobox
            metaDataViewModel.LoadActionSchedulerTag(ListItemViewModel);
        }

        /// <summary>
        /// Exports only the rows currently in ListItemViewModel, so an active filter limits the
        /// file.
        /// </summary>
        public void ExportToExcel(string filePath)
        {
            List<ICollection<string>> resultList = new List<ICollection<string>>();

            foreach (var listItem in ListItemViewModel)
            {
                // Column order matches ExcelHeaders. A missing StartDate becomes the string form
                // of DateTime.MinValue through GetValueOrDefault.
                List<string> rInfo = new List<string>()
                {
                    listItem.Model.OperatorName,
                    listItem.Model.StartDate.GetValueOrDefault().ToString(),
                    listItem.Model.GroupDescription,
                    listItem.Model.Description,
                    listItem.ActionTypeText,
                    listItem.ComponentText,
                    listItem.RecurringType,
                    listItem.Model.RecurringCount.ToStringInvariant()
                };

                resultList.Add(rInfo);
            }

            Renvenor.Entrapass.Web.UI.ApplicationContext.Current.ImportExportService.ExportToExcel(filePath, resultList, ExcelHeaders.ToList());
        }
        #endregion
    }
}
