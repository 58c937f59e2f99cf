/*
 * Renders a schedule's intervals as a table of row controls and keeps the table, the row-control
 * list and the selection in a ScheduleEditTableViewModel in step. Setting ScheduleModel rebuilds
 * every row, while AppendNewInterval adds one. A mouse-down on a row selects its interval, raises
 * SelectedIntervalChange and re-highlights. A row's remove click drops the selected row from the
 * table, raises SelectedIntervalChange and then RemoveClick. Highlighting compares each row's Tag
 * with the selected interval.
 */
using System;
using System.Collections.Generic;

using Nevron.Nov.UI;

using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Resources;

using Nevron.Nov.Dom;

namespace Renvenor.Entrapass.Web.UI.Configuration.Schedule.EditControls
{
    public class ScheduleEditTableControl : ControlBase 
    {
        // ============================================================================================================
        #region Private Fields
        // ============================================================================================================
        private NStackPanel intervalPanel;
        private NStackPanel intervalPanelWithError;
        private NStackPanel buttonPanel;
        private NPairBox fromPairBox;
        private NPairBox toPairBox;
        // ============================================================================================================
        #endregion
        // ============================================================================================================

        private CTable table;

        public ScheduleEditTableControl()
        {            
            InitializeComponents();
            // The initial selection is a fresh interval that belongs to no row, so nothing is
            // highlighted until a row is clicked.
            ViewModel.SelectedInterval = new ScheduleIntervalModel();
        }

        public ScheduleEditTableViewModel ViewModel { get; } = new ScheduleEditTableViewModel();

        /// <summary>
        /// Raised with the newly selected interval after a mouse-down, and with the current
        /// selection while a row is being removed.
        /// </summary>
        public event EventHandler<ScheduleIntervalModel> SelectedIntervalChange;
        public event EventHandler RemoveClick;
        public List<ScheduleEditTableRowControl> GetScheduleEditTableRowControls { get { return ViewModel.TableRowsList; } }

        /// <summary>
        /// Assigning a schedule rebuilds the whole table through LoadTable.
        /// </summary>
        public ScheduleModel ScheduleModel
        {
            get => ViewModel.Schedule;
            set
            {
                ViewModel.Schedule = value;
                LoadTable();
            }
        }
        // ============================================================================================================
        public override NWidget GetWidget()
        {
            return table;
        }
        // ============================================================================================================
        public void LoadTable()
        {
            // Both the table body and the row-control list are cleared first, so repeated loads do
            // not stack duplicate rows.
            table.Body.Clear();
            ViewModel.TableRowsList.Clear();

            if (ViewModel.Schedule?.Intervals != null)
            {
                foreach (var interval in ViewModel.Schedule.Intervals)
                {
                    var rowControl = CreateControl(() => new ScheduleEditTableRowControl(interval, ViewModel));
                    rowControl.RemoveClick += Row_RemoveClick;
                    
                    // CanDelete is false only for the first row added; with three intervals the
                    // rows get false, true and true.
                    rowControl.CanDelete = ViewModel.TableRowsList.Count > 0;
                    ViewModel.TableRowsList.Add(rowControl);
                    // The interval is passed together with the row widget; the mouse-down handler
                    // and ThemeSelectedRow later read a row's Tag as its interval.
                    table.Body.Add(rowControl.ScheduleIntervalModel, (CTableRow)rowControl.GetWidget());
                }
            }

            ViewModel.ThemeTableBody(table.Body);
            ViewModel.ThemeTableHeader(table.Header);

            // Highlight selected row ...
            ThemeSelectedRow();
        }

        private void Row_RemoveClick(object sender, EventArgs e)
        {
            RemoveRow();
            // The row is already gone from the table when RemoveClick listeners run, and they
            // receive null event args.
            RemoveClick.Invoke(this, null);
        }

        // ============================================================================================================
        public void AppendNewInterval(ScheduleIntervalModel newInterval)
        {
            var rowControl = CreateControl(() => new ScheduleEditTableRowControl(newInterval, ViewModel));
            rowControl.RemoveClick += Row_RemoveClick;
            rowControl.CanDelete = ViewModel.TableRowsList.Count > 0;
            ViewModel.TableRowsList.Add(rowControl);
            table.Body.Add(rowControl.ScheduleIntervalModel, (CTableRow)rowControl.GetWidget());
            ViewModel.ThemeTableBody(table.Body);

            // Highlight selected row ...
            ThemeSelectedRow();
        }
        private void Body_TableRowMouseDown(object sender, NMouseButtonEventArgs e)
        {
            // The clicked node's parent is cast to the row, and the row's Tag is cast to its
            // interval, which becomes the view model's selection before listeners are told.
            var row = (CTableRow)e.CurrentTargetNode.ParentNode;
            var interval = (ScheduleIntervalModel)row.Tag;
            ViewModel.SelectedRow(interval);
            SelectedIntervalChange.Invoke(this, ViewModel.SelectedInterval);
            ThemeSelectedRow();
        }
        #region Modification
        // ============================================================================================================
        private void RemoveRow()
        {
            table.Body.Remove((CTableRow)ViewModel.SelectedRowControl.GetWidget());
            RemoveControl(ViewModel.SelectedRowControl);
            SelectedIntervalChange.Invoke(this, ViewModel.SelectedInterval);
            ViewModel.ScheduleIntervals.Remove(ViewModel.SelectedInterval);

        }
        // ============================================================================================================
        #endregion
        // ============================================================================================================
        private void ThemeSelectedRow()
        {           
            // Marks the row whose Tag is the selected interval and clears the mark from every
            // other row; when nothing is selected, rows keep the classes they already have.
            if (ViewModel.SelectedInterval != null)
                {
                    for (int i = 0; i < table.Body.Count; i++)
                    {
                        if ((ScheduleIntervalModel)table.Body.Rows[i].Tag == ViewModel.SelectedInterval)
                        {
                            table.Body.Rows[i].AddUserClass("ScheduleEditTableSelectedRow");
                        }
                        else
                        {
                            table.Body.Rows[i].RemoveUserClass("ScheduleEditTableSelectedRow");
                        }                       
                    }                 
                }
        }
        // ============================================================================================================
        private void InitializeComponents()
        {
            table = new CTable { UserClass = "TableBorders" };
            table.Body.TableRowMouseDown += Body_TableRowMouseDown;
            
            // Day columns show the first three characters of each localized day name, so every
            // such name must be at least three characters long or Substring throws.
            table.Header.Add(SR.Interval, SR.Period,SR.Monday.Substring(0, 3), SR.Tuesday.Substring(0, 3), SR.Wednesday.Substring(0, 3), SR.Thursday.Substring(0, 3),
                SR.Friday.Substring(0, 3), SR.Saturday.Substring(0, 3), SR.Sunday.Substring(0, 3), SR.Holiday1, SR.Holiday2, SR.Holiday3, SR.Holiday4, null);
        }
        // ============================================================================================================
    }
}
