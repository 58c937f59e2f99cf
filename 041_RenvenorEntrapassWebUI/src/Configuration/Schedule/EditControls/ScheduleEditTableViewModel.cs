/*
 * Holds the state behind an editable table of schedule intervals: the schedule, its interval
 * models, the row controls built for them, and the current selection. SelectedRow matches an
 * interval model against the row controls in TableRowsList, so a row must be added there before it
 * can be selected. The four click handlers read the interval model from the clicked node's Tag and
 * overwrite all eleven day and holiday flags with a fixed pattern. ThemeTableBody and
 * ThemeTableHeader store the table part, then assign user classes to inclusive column ranges
 * through two private helpers that walk every row.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Nevron.Nov.Dom;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI.Configuration.Schedule.EditControls
{
    public class ScheduleEditTableViewModel : ViewModelBase
    {
        public SmartService.Client.Business.Models.Schedules.ScheduleModel Schedule
        {
            //Accessors
            get { return GetProperty<SmartService.Client.Business.Models.Schedules.ScheduleModel>(nameof(Schedule)); }
            set { SetProperty(value, nameof(Schedule)); }
        }

        /// <summary>
        /// The interval models being edited; the constructor starts this as an empty collection.
        /// </summary>
        public ObservableCollection<SmartService.Client.Business.Models.Schedules.ScheduleIntervalModel> ScheduleIntervals
        {
            get { return GetProperty<ObservableCollection<SmartService.Client.Business.Models.Schedules.ScheduleIntervalModel>>(nameof(ScheduleIntervals)); }
            set { SetProperty(value, nameof(ScheduleIntervals)); }
        }

        /// <summary>
        /// Row controls, each exposing the ScheduleIntervalModel it shows; SelectedRow searches
        /// this list to find the control for an interval.
        /// </summary>
        public List<ScheduleEditTableRowControl> TableRowsList
        {
            //Accessors
            get { return GetProperty<List<ScheduleEditTableRowControl>>(nameof(TableRowsList)); }
            set { SetProperty(value, nameof(TableRowsList)); }
        }

        public SmartService.Client.Business.Models.Schedules.ScheduleIntervalModel SelectedInterval
        {
            get { return GetProperty<SmartService.Client.Business.Models.Schedules.ScheduleIntervalModel>(nameof(SelectedInterval)); }
            set { SetProperty(value, nameof(SelectedInterval)); }
        }

        /// <summary>
        /// Set only by ThemeTableBody, and read by TableCellTheme, so ThemeTableBody must store it
        /// before any cell is themed.
        /// </summary>
        CTableBody TableBody
        {
            get { return GetProperty<CTableBody>(nameof(TableBody)); }
            set { SetProperty(value, nameof(TableBody)); }
        }

        /// <summary>
        /// Set only by ThemeTableHeader before TableHeaderTheme reads it.
        /// </summary>
        CTableHeader TableHeader
        {
            get { return GetProperty<CTableHeader>(nameof(TableHeader)); }
            set { SetProperty(value, nameof(TableHeader)); }
        }

        public ScheduleEditTableRowControl SelectedRowControl
        {
            get { return GetProperty<ScheduleEditTableRowControl>(nameof(SelectedRowControl)); }
            set { SetProperty(value, nameof(SelectedRowControl)); }
        }
        //Constructors
        public ScheduleEditTableViewModel()
        {
            // Both lists start empty rather than null, so SelectedRow's Exists call works before
            // any rows are added.
            TableRowsList = new();
            ScheduleIntervals = new();
        }

        //Public members
        public void SelectedRow(SmartService.Client.Business.Models.Schedules.ScheduleIntervalModel selectedInterval)
        {
            // A null interval clears both the selected model and its row control.
            if (selectedInterval == null)
            {
                SelectedInterval = null;
                SelectedRowControl = null;
                return;
            }
            // An interval that no row control holds leaves the previous selection unchanged. If
            // several rows hold the same model, compared with ==, FirstOrDefault picks the first.
            if (TableRowsList.Exists(q => q.ScheduleIntervalModel == selectedInterval))
            {
                SelectedInterval = selectedInterval;
                SelectedRowControl = TableRowsList.FirstOrDefault(r => r.ScheduleIntervalModel == selectedInterval);
            }
        }

        public void AllButton_Click(NEventArgs args)
        {
            // The clicked node's Tag must hold a ScheduleIntervalModel; any other type makes the
            // cast throw, and a null Tag makes the first assignment throw.
            SmartService.Client.Business.Models.Schedules.ScheduleIntervalModel scheduleIntervalModel = (SmartService.Client.Business.Models.Schedules.ScheduleIntervalModel)args.TargetNode.Tag;

            // All pattern: all seven weekdays and all four holiday flags are set.
            scheduleIntervalModel.Monday = true;
            scheduleIntervalModel.Tuesday = true;
            scheduleIntervalModel.Wednesday = true;
            scheduleIntervalModel.Thursday = true;
            scheduleIntervalModel.Friday = true;
            scheduleIntervalModel.Saturday = true;
            scheduleIntervalModel.Sunday = true;
            scheduleIntervalModel.Holiday1 = true;
            scheduleIntervalModel.Holiday2 = true;
            scheduleIntervalModel.Holiday3 = true;
            scheduleIntervalModel.Holiday4 = true;
        }

        public void DaysButton_Click(NEventArgs args)
        {
            SmartService.Client.Business.Models.Schedules.ScheduleIntervalModel scheduleIntervalModel = (SmartService.Client.Business.Models.Schedules.ScheduleIntervalModel)args.TargetNode.Tag;

            // Days pattern: all seven weekdays on, all four holidays off.
            scheduleIntervalModel.Monday = true;
            scheduleIntervalModel.Tuesday = true;
            scheduleIntervalModel.Wednesday = true;
            scheduleIntervalModel.Thursday = true;
            scheduleIntervalModel.Friday = true;
            scheduleIntervalModel.Saturday = true;
            scheduleIntervalModel.Sunday = true;
            scheduleIntervalModel.Holiday1 = false;
            scheduleIntervalModel.Holiday2 = false;
            scheduleIntervalModel.Holiday3 = false;
            scheduleIntervalModel.Holiday4 = false;
        }

        public void BusinessButton_Click(NEventArgs args)
        {
            SmartService.Client.Business.Models.Schedules.ScheduleIntervalModel scheduleIntervalModel = (SmartService.Client.Business.Models.Schedules.ScheduleIntervalModel)args.TargetNode.Tag;

            // Business pattern: Monday to Friday on; Saturday, Sunday and the holidays off.
            scheduleIntervalModel.Monday = true;
            scheduleIntervalModel.Tuesday = true;
            scheduleIntervalModel.Wednesday = true;
            scheduleIntervalModel.Thursday = true;
            scheduleIntervalModel.Friday = true;
            scheduleIntervalModel.Saturday = false;
            scheduleIntervalModel.Sunday = false;
            scheduleIntervalModel.Holiday1 = false;
            scheduleIntervalModel.Holiday2 = false;
            scheduleIntervalModel.Holiday3 = false;
            scheduleIntervalModel.Holiday4 = false;
        }
        
        public void NoneButton_Click(NEventArgs args)
        {
            SmartService.Client.Business.Models.Schedules.ScheduleIntervalModel scheduleIntervalModel = (SmartService.Client.Business.Models.Schedules.ScheduleIntervalModel)args.TargetNode.Tag;

            // None pattern: all eleven flags are cleared.
            scheduleIntervalModel.Monday = false;
            scheduleIntervalModel.Tuesday = false;
            scheduleIntervalModel.Wednesday = false;
            scheduleIntervalModel.Thursday = false;
            scheduleIntervalModel.Friday = false;
            scheduleIntervalModel.Saturday = false;
            scheduleIntervalModel.Sunday = false;
            scheduleIntervalModel.Holiday1 = false;
            scheduleIntervalModel.Holiday2 = false;
            scheduleIntervalModel.Holiday3 = false;
            scheduleIntervalModel.Holiday4 = false;
        }

        public void ThemeTableBody(CTableBody tableBody)
        {
            TableBody = tableBody;

            // Ranges are inclusive: column 0, column 1, columns 2 to 6, 7 to 8 and 9 to 12, so
            // every body row needs at least 13 cells.
            TableCellTheme(0, 0, "ScheduleTableFirstCellSection");
            TableCellTheme(1, 1, "ScheduleTableSecondCellSection");
            TableCellTheme(2, 6, "ScheduleTableThirdCellSection");
            TableCellTheme(7, 8, "ScheduleTableFourthCellSection");
            TableCellTheme(9, 12, "ScheduleTableFifthCellSection");
        }
        public void ThemeTableHeader(CTableHeader tableHeader)
        {
            TableHeader = tableHeader;

            // The header container gets its own class before its columns are themed.
            TableHeader.UserClass = "ScheduleTableHeaderContent";
            // The header uses the same ranges as the body plus column 13, so every header row
            // needs at least 14 cells.
            TableHeaderTheme(0, 0, "ScheduleTableFirstHeaderSection");
            TableHeaderTheme(1, 1, "ScheduleTableSecondHeaderSection");
            TableHeaderTheme(2, 6, "ScheduleTableThirdHeaderSection");
            TableHeaderTheme(7, 8, "ScheduleTableFourthHeaderSection");
            TableHeaderTheme(9, 12, "ScheduleTableFifthHeaderSection");
            TableHeaderTheme(13, 13, "ScheduleTableSixthHeaderSection");
        }
        private void TableCellTheme(int startCellNumber, int endCellNumber, string userClass)
        {
            // Columns form the outer loop and rows the inner one; the row count comes from
            // TableBody.Count. For (2, 6, ...), columns 2, 3, 4, 5 and 6 of every row get the
            // class.
            for (int i = startCellNumber; i <= endCellNumber; i++)
            {
                for (int j = 0; j < TableBody.Count; j++)
                {
                    TableBody.Rows[j].Cells[i].UserClass = userClass;
                }
            }
        }

        private void TableHeaderTheme(int startCellNumber, int endCellNumber, string userClass)
        {
            // Rows form the outer loop here, the reverse of TableCellTheme, but each cell in the
            // range is still set once. For (9, 12, ...), four columns in each header row get the
            // class.
            for (int i = 0; i < TableHeader.Count; i++)
            {
                for (int j = startCellNumber; j <= endCellNumber; j++)
                {
                    TableHeader.Rows[i].Cells[j].UserClass = userClass;
                }
            }
        }
    }
}
