/*
 * Shows a collection of objects as rows of a Nevron table grid, with one grid column for each
 * TableListColumn. SetDataSource drives the build: it picks the column set, which can be restored
 * from or recorded in the operator space's saved columns under OperatorSpaceTableKey. It then
 * numbers duplicate display names, builds the header menu, fills an in-memory data table whose
 * field names are the display names, and adds grid columns for the checked menu items, bound by
 * those names. DataSource and the data table share row indexes: row events read DataSource by data
 * row index, and RowsRebuilded tags grid rows with their items after a fill or insert. Header menu
 * clicks add or remove grid columns and update the saved visibility, and key handling replaces
 * grid navigation with single-row Up/Down selection.
 */
using Nevron.Nov.Data;
using Nevron.Nov.Dom;
using Nevron.Nov.Grid;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;

namespace Renvenor.Entrapass.Web.UI.Controls.TableListView
{
    /// <summary>
    /// Callers need SetDataSource before the row and column methods, since Columns, DataSource,
    /// dataTable and the header menu list are only set there.
    /// </summary>
    public class TableListView : ControlBase
    {
        /// <summary>
        /// One item per column, in Columns order; AddColumn links each item to the NDataColumn it
        /// creates, so items that were never checked have no grid column.
        /// </summary>
        private System.Collections.Generic.List<TableListColumnMenuItemModel> headerContextMenuItemList;
        /// <summary>
        /// Rebuilt on every SetDataSource; its field names are the column display names that
        /// AddColumn binds grid columns to.
        /// </summary>
        private Nevron.Nov.Data.NMemoryDataTable dataTable;
        /// <summary>
        /// Holds a data row index after a mouse down, but a grid row position after Up/Down keys.
        /// </summary>
        private int? selectedRowIndex;
        private object selectedObject;
        /// <summary>
        /// Set before rows are added or inserted and cleared at the end of the next RowsRebuilded,
        /// so row Tags are reassigned only after the data changed.
        /// </summary>
        private bool tagRows;

        private CTableGridView tableView;
        private Nevron.Nov.Grid.NTableGrid tableGrid;
        private ContextMenuControl headerContextMenu;
        private ContextMenuControl rowContextMenu;

        /// <summary>
        /// Gates both header-menu display and all column add/remove handling in ContextMenu_Click.
        /// </summary>
        public bool DisplayHeaderContextMenu { get; set; } = true;

        public TableListView()
        {
            InitializeComponents();
        }

        /// <summary>
        /// Subscriptions go straight to the row menu's Click event; the row menu is created in the
        /// constructor, so handlers can be attached before SetDataSource.
        /// </summary>
        public event EventHandler<ContextMenuEventArgs> RowContextMenuClick
        {
            add { rowContextMenu.Click += value; }
            remove { rowContextMenu.Click -= value; }
        }

        public event EventHandler<object> RowClick;
        public event EventHandler<Nevron.Nov.UI.NKeyEventArgs> RowOnKeyDown;
        public event EventHandler<object> RowDoubleClick;
        public event EventHandler<TableListColumn> Sort;
        public event EventHandler<Nevron.Nov.UI.NMouseOverChangeEventArgs> ColumnMouseIn;
        /// <summary>
        /// Raised with the vertical scroll bar's new value from the handler attached in
        /// InitializeComponents.
        /// </summary>
        public event Nevron.Nov.Function<double> VScrollPositionChanged;

        #region Properties

        public Nevron.Nov.Grid.NTableGrid TableGrid => tableGrid;

        /// <summary>
        /// The item last picked by mouse, keyboard or SelectedObject, or null after
        /// UnSelectAllRows; RowsRebuilded highlights the row whose Tag is this same reference.
        /// </summary>
        public object ClickedObject { get; private set; }

        /// <summary>
        /// Row indexes map straight into this list, so it must stay in step with the data table;
        /// SetDataSource casts the given sequence to IList, which throws InvalidCastException for a
        /// sequence that is not a list.
        /// </summary>
        public IList DataSource { get; set; }

        /// <summary>
        /// When non-null, names this table's column layout in the operator space's
        /// SavedTableColumns; it must be set before SetDataSource to affect which columns are
        /// shown.
        /// </summary>
        public string OperatorSpaceTableKey { get; set; }

        /// <summary>
        /// A non-null value shows the grouping panel with the value turned into a widget as its
        /// prompt; null only collapses the panel and keeps the old prompt, so the getter can still
        /// return it.
        /// </summary>
        public object HeaderContent
        {
            get
            {
                return tableGrid?.GroupingPanel?.Prompt;
            }
            set
            {
                if(value != null)
                {
                    tableGrid.GroupingPanel.Visibility = Nevron.Nov.UI.ENVisibility.Visible;
                    tableGrid.GroupingPanel.Prompt = Nevron.Nov.UI.NWidget.FromObject(value);
                }
                else
                {
                    tableGrid.GroupingPanel.Visibility = Nevron.Nov.UI.ENVisibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// The setter raises RowClick before storing the value, so handlers that read
        /// SelectedObject during the event still see the previous value while ClickedObject already
        /// holds the new one; grid selection itself is not changed here.
        /// </summary>
        public object SelectedObject
        {
            get
            {
                return selectedObject;
            }
            set
            {
                ClickedObject = value;
                RowClick?.Invoke(this, ClickedObject);
                selectedObject = value;
            }
        }

        /// <summary>
        /// The active column set, in the order used both for data table fields and for row values
        /// in FillRow and InsertRow.
        /// </summary>
        private IEnumerable<TableListColumn> Columns { get; set; }

        /// <summary>
        /// Starts as None, set in InitializeComponents.
        /// </summary>
        public Nevron.Nov.UI.ENSelectionMode SelectionMode
        {
            get { return tableGrid.Selection.Mode; }
            set { tableGrid.Selection.Mode = value; }
        }

        public bool DisplayColumnHeaders
        {
            get { return tableView.Grid.Columns.Visible; }
            set { tableView.Grid.Columns.Visible = value; }
        }

        /// <summary>
        /// Gates the row menu on mouse up outside the headers; InitializeComponents sets it to
        /// true.
        /// </summary>
        public bool DisplayContextMenu { get; set; }

        public Nevron.Nov.UI.ENScrollMode HScrollMode
        {
            get { return tableView.Grid.HScrollMode; }
            set { tableView.Grid.HScrollMode = value; }
        }

        public Nevron.Nov.UI.ENScrollMode VScrollMode
        {
            get { return tableView.Grid.VScrollMode; }
            set { tableView.Grid.VScrollMode = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns the whole view, so callers host the grid together with its grouping panel and
        /// scroll bars.
        /// </summary>
        public override Nevron.Nov.UI.NWidget GetWidget()
        {
            return tableView;
        }

        /// <summary>
        /// The callback fills a fresh builder, whose collected Columns then go to the overload
        /// below; for example, a callback that adds two columns yields a two-column table.
        /// </summary>
        public void SetDataSource<T>(IEnumerable<T> dataSource, Action<TableListColumnBuilder<T>> columns)
        {
            var builder = new TableListColumnBuilder<T>();
            columns.Invoke(builder);
            SetDataSource(dataSource, builder.Columns);
        }

        /// <summary>
        /// The order of steps matters: Columns is chosen first, AssignCopyNumbers then renames
        /// duplicates, the menu is built from the renamed names, FillDataTable creates fields under
        /// those names, and AddDefaultColumns binds grid columns to them. Existing grid columns are
        /// removed first, so repeated calls don't stack columns.
        /// </summary>
        public void SetDataSource<T>(IEnumerable<T> dataSource, IEnumerable<TableListColumn> columns)
        {
            tableGrid.Columns.RemoveAllChildren();

            if (DataSource is System.Collections.Specialized.INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= ObservableCollection_CollectionChanged;
            }

            DataSource = (IList)dataSource;

            if (dataSource is System.Collections.ObjectModel.ObservableCollection<T> observableCollection)
            {
                // Only Add notifications are handled. The handler is removed from the previous
                // source first, so each added item is filled once.
                observableCollection.CollectionChanged += ObservableCollection_CollectionChanged;
            }

            // Without a key the given columns are used as they are; with a key, the saved-columns
            // dictionary is created on first use.
            if (OperatorSpaceTableKey == null)
            {
                Columns = columns;
            }
            else
            {
                if (ApplicationContext.Current.OperatorSpace.SavedTableColumns == null)
                {
                    ApplicationContext.Current.OperatorSpace.SavedTableColumns = new Dictionary<string, IEnumerable<Renvenor.Entrapass.Web.Business.Models.TableColumns>>();
                }

                // A saved layout for the key reorders and filters the given columns; without one,
                // the given columns are recorded as the new saved layout and shown as given.
                if (ApplicationContext.Current.OperatorSpace.SavedTableColumns.ContainsKey(OperatorSpaceTableKey))
                {
                    Columns = GetSavedColumns(columns);
                }
                else
                {
                    ApplicationContext.Current.OperatorSpace.SavedTableColumns.Add(OperatorSpaceTableKey, CreateNewSavedColumns(columns));
                    Columns = columns;
                }
            }

            // Rules from the previous column set are cleared before AddColumn adds rules for the
            // new columns.
            RemoveAllSortingRules();

            AssignCopyNumbers();

            CreateHeaderContextMenu();

            FillDataTable();

            AddDefaultColumns();
        }

        /// <summary>
        /// Walks the saved entries in saved order and, for each, takes the first given column with
        /// the same property name, copies the saved ShowByDefault onto it and keeps it. Given
        /// columns with no saved entry are dropped, and saved entries without a match are skipped.
        /// Example: saved [B hidden, A shown] with given [A, B, C] gives [B with ShowByDefault
        /// false, A with true]; C is left out entirely. The passed column objects are changed in
        /// place.
        /// </summary>
        private IEnumerable<TableListColumn> GetSavedColumns(IEnumerable<TableListColumn> oldColumns)
        {
            var savedColumnsText = ApplicationContext.Current.OperatorSpace.SavedTableColumns.FirstOrDefault(q => q.Key == OperatorSpaceTableKey).Value;
            List<TableListColumn> loadedColumns;

            loadedColumns = new List<TableListColumn>();
            foreach(var savedColumn in savedColumnsText)
            {
                var matchingColumn = oldColumns.FirstOrDefault(q => q.Property.Property.Name.Equals(savedColumn.PropertyName));

                if (matchingColumn != null)
                {
                    matchingColumn.ShowByDefault = savedColumn.ShowByDefault;
                    loadedColumns.Add(matchingColumn);
                }
            }

            return loadedColumns;
        }

        /// <summary>
        /// Makes one saved entry per column, in the given order; PropertyName is the key that
        /// GetSavedColumns and ContextMenu_Click match on.
        /// </summary>
        private IEnumerable<Renvenor.Entrapass.Web.Business.Models.TableColumns> CreateNewSavedColumns(IEnumerable<TableListColumn> columns)
        {
            var result = new List<Renvenor.Entrapass.Web.Business.Models.TableColumns>();

            foreach(var column in columns)
            {
                result.Add(new Renvenor.Entrapass.Web.Business.Models.TableColumns()
                {
                    DisplayName = column.DisplayName,
                    ShowByDefault = column.ShowByDefault,
                    PropertyName = column.Property.Property.Name
                });
            }

            return result;
        }

        /// <summary>
        /// Only Add is handled, and each new item is appended at the end of the grid's rows through
        /// FillRow, whatever its position in the collection; removes, replaces and resets leave the
        /// rows unchanged.
        /// </summary>
        private void ObservableCollection_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (object item in e.NewItems)
                {
                    FillRow(item);
                }
            }
        }

        /// <summary>
        /// Clears all data rows and refills them from DataSource while keeping the columns;
        /// FillRows sets tagRows so the next rebuild tags rows again.
        /// </summary>
        public void Update()
        {
            tableGrid.DataSource?.RemoveAllRows();

            FillRows();
        }


        /// <summary>
        /// Use this method to extract the columns with its current display column order.
        /// </summary>
        public IEnumerable<TableListColumn> GetColumnDisplayOrder()
        {
            // For each grid column in display order, finds the menu item linked to that grid
            // column and returns a clone of its TableListColumn with ShowByDefault set to true.
            // Hidden columns aren't in the grid, so they are left out; First throws if a grid
            // column has no linked menu item.
            var source = tableGrid.Columns.GetColumnsInDisplayOrder();
            var result = new List<TableListColumn>(source.Count);
            for (int i = 0; i < source.Count; i++)
            {
                var column = source[i];
                var tableListColumn = headerContextMenuItemList.First(menuItem => menuItem.Column == column).TableListColumn.Clone();
                tableListColumn.ShowByDefault = true;
                result.Add(tableListColumn);
            }
            return result;
        }

        public void RemoveDefaultBorder()
        {
            tableView.BorderThickness = Nevron.Nov.Graphics.NMargins.Zero;

            tableView.BackgroundFill = new Nevron.Nov.Graphics.NColorFill(Nevron.Nov.Graphics.NColor.Transparent);
        }

        /// <summary>
        /// Adds each row to the selection and marks it with the selected-row class; ClickedObject
        /// is not changed.
        /// </summary>
        public void SelectAllRows()
        {
            var rows = tableGrid.Rows;
            for (int i = 0; i < rows.Count; i++)
            {
                tableGrid.Selection.MultiSelect(rows[i]);

                rows[i].AddUserClass("TableListSelectedRow");
            }
        }

        /// <summary>
        /// Deselect all rows, this method will also trigger row clicked event and set <see cref="ClickedObject"/> to null.
        /// </summary>
        public void UnSelectAllRows()
        {
            // Row classes stay until the next RowsRebuilded, which clears them and, with
            // ClickedObject now null, highlights no row.
            tableGrid.Selection.Clear();

            ClickedObject = null;

            RowClick?.Invoke(this, ClickedObject);
        }

        /// <summary>
        /// Create header context menu items for the table columns.
        /// </summary>
        private void CreateHeaderContextMenu()
        {
            // A new list on every call, so items from an earlier data source are dropped;
            // IsChecked comes from ShowByDefault and decides which columns AddDefaultColumns adds,
            // and only removable columns get an enabled item.
            headerContextMenuItemList = new List<TableListColumnMenuItemModel>();

            foreach (var column in Columns)
            {
                var menuItem = new TableListColumnMenuItemModel(column.GetDisplayName())
                {
                    IsChecked = column.ShowByDefault,
                    TableListColumn = column,
                    Enabled = column.Removable
                };
                headerContextMenuItemList.Add(menuItem);
            }

            headerContextMenu.MenuItems = headerContextMenuItemList;
        }

        /// <summary>
        /// Fill the underlying dataTable with content
        /// </summary>
        private void FillDataTable()
        {
            // The data source wraps the new table before fields and rows are added, so rows go
            // through tableGrid.DataSource into this table.
            dataTable = new Nevron.Nov.Data.NMemoryDataTable();

            tableGrid.DataSource = new Nevron.Nov.Data.NDataSource(dataTable);

            foreach (var column in Columns)
            {
                bool allowNull = false;
                // Field types: no property gives object and allows null; Nullable<T> gives T and
                // allows null; reference types allow null; other value types don't. Example: int?
                // gives int with null allowed, string allows null, and int does not.
                Type type = column.Property.Property?.PropertyType;
                if (type == null)
                {
                    allowNull = true;
                    type = typeof(object);
                }
                else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    allowNull = true;
                    type = type.GenericTypeArguments[0];
                }
                else if (type.IsClass)
                {
                    allowNull = true;
                }
                // The field name is the same GetDisplayName result used for the menu item text,
                // which AddColumn later binds with.
                dataTable.AddField(new Nevron.Nov.Data.NFieldInfo(column.GetDisplayName(), type, allowNull));
            }

            FillRows();
        }

        /// <summary>
        /// Append a copy number to columns that share the same display name
        /// </summary>
        private void AssignCopyNumbers()
        {
            // The first column in each group of equal display names keeps its name, and later ones
            // get a number from 2 upward. Example: A, A, B, A becomes A, A (2), B, A (3). Columns
            // are renamed in place.
            Columns
                .GroupBy(c => c.DisplayName)
                .ForEach(duplicateGroup =>
                {
                    if (duplicateGroup.Count() > 1)
                    {
                        var copyIndex = 2;
                        duplicateGroup.Skip(1)
                            .ForEach(d =>
                            {
                                d.DisplayName = $"{d.DisplayName} ({copyIndex++})";
                            });
                    }
                });
        }

        /// <summary>
        /// Fill rows with content
        /// </summary>
        public void FillRows()
        {
            // Rows are appended after any existing ones, so a caller that wants a fresh table
            // clears it first, as Update does.
            tagRows = true;
            foreach (var data in DataSource)
            {
                FillRow(data);
            }
        }

        /// <summary>
        /// One value per column, in Columns order, matching the field order created in
        /// FillDataTable.
        /// </summary>
        private void FillRow(object data)
        {
            List<object> fields = new List<object>();
            foreach (var column in Columns)
            {
                fields.Add(column.Property.GetValue(data));
            }

            tableGrid.DataSource.AddRow(fields.ToArray());
        }

        /// <summary>
        /// Disable row by index
        /// </summary>
        public void DisableRow(int rowIndex)
        {
            // The grid is updated first so Rows reflects the current data before rowIndex, a grid
            // row position, is used.
            tableGrid.Update();

            tableGrid.Rows[rowIndex].AddUserClass("TableListDisabledRow");
        }

        /// <summary>
        /// Enable row by index
        /// </summary>
        public void EnableRow(int rowIndex)
        {
            tableGrid.Update();

            tableGrid.Rows[rowIndex].RemoveUserClass("TableListDisabledRow");
        }

        /// <summary>
        /// Check the insert/remove object is assignable from the data source type.
        /// </summary>
        public bool IsCompatibleWithDataSource(object obj)
        {
            // Takes the first IEnumerable<T> the list's runtime type implements and compares T
            // with the object's exact runtime type. Example: for a List<Person>, a Person gives
            // true but a subclass of Person gives false; a null obj throws at GetType.
            if (DataSource == null)
            {
                throw new NullReferenceException("Data source was not initialized.");
            }

            return DataSource.GetType()
                .GetInterfaces()
                .Where(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                .Select(t => t.GetGenericArguments()[0])
                .FirstOrDefault() == obj.GetType();
        }

        /// <summary>
        /// DataSource and the data table get the item at the same index to keep them aligned, and
        /// tagRows makes the next rebuild tag rows again; an incompatible model throws
        /// ArgumentException.
        /// </summary>
        public void InsertRow(int index, object model)
        {
            if (IsCompatibleWithDataSource(model))
            {
                tagRows = true;
                DataSource.Insert(index, model);

                List<object> fields = new List<object>();
                foreach (var column in Columns)
                {
                    fields.Add(column.Property.GetValue(model));
                }
                tableGrid.DataSource.InsertRow(index, fields.ToArray());
            }
            else
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// To prevent the row was not selected but the row color is changed
        /// </summary>
        private void RemoveSelectedRowUserClass()
        {
            // Clears the grid selection as well as the selected-row class on every row.
            tableGrid.Selection.Clear();
            for (var i = 0; i < tableGrid.Rows.Count; i++)
            {
                tableGrid.Rows[i].RemoveUserClass("TableListSelectedRow");
            }
        }

        /// <summary>
        /// Create columns for grid
        /// </summary>
        private void AddDefaultColumns()
        {
            // Adds grid columns only for checked items, in menu order, which is Columns order.
            foreach (var menuItem in headerContextMenuItemList)
            {
                if (menuItem.IsChecked.Value)
                {
                    AddColumn(menuItem);
                }
            }
        }

        /// <summary>
        /// The handlers are detached and attached again on every rebuild, so each of MouseDown,
        /// KeyDown, MouseIn and MouseUp keeps a single subscription.
        /// </summary>
        private void TableGrid_RowsRebuilded(Nevron.Nov.Dom.NEventArgs arg)
        {
            tableGrid.Rows.MouseDown -= Rows_MouseDown;
            tableGrid.Rows.MouseDown += Rows_MouseDown;

            tableGrid.KeyDown -= TableGrid_KeyDown;
            tableGrid.KeyDown += TableGrid_KeyDown;

            tableGrid.Rows.MouseIn -= Columns_MouseIn;
            tableGrid.Rows.MouseIn += Columns_MouseIn;

            tableGrid.MouseUp -= Rows_MouseUp;
            tableGrid.MouseUp += Rows_MouseUp;

            tableGrid.Rows.AllowMouseCapture = true;

            // Each rebuild clears selection classes, then for each row reassigns its Tag when
            // tagRows is set, highlights the row for ClickedObject and sets striping. Striping
            // follows the data row index: index 0 gets TableListEvenRow, index 1 TableListOddRow.
            if (tableGrid.Rows.Count > 0)
            {
                RemoveSelectedRowUserClass();
                for (int i = 0; i < tableGrid.Rows.Count; i++)
                {
                    int index = (tableGrid.Rows[i] as NDataRow).RowIndex;

                    if (tagRows)
                    {
                        // Pairs each grid row with the DataSource item at its data row index.
                        tableGrid.Rows[i].Tag = DataSource[index];
                    }

                    // Reference comparison, so the highlight follows the same object instance.
                    if (tableGrid.Rows[i].Tag != null && tableGrid.Rows[i].Tag == ClickedObject)
                    {
                        tableGrid.Rows[i].AddUserClass("TableListSelectedRow");
                    }

                    if (index % 2 == 0)//隔行変色
                    {
                        tableGrid.Rows[index].RemoveUserClass("TableListOddRow");
                        tableGrid.Rows[index].AddUserClass("TableListEvenRow");
                    }
                    else
                    {
                        tableGrid.Rows[index].RemoveUserClass("TableListEvenRow");
                        tableGrid.Rows[index].AddUserClass("TableListOddRow");
                    }
                }
            }

            // Cleared so later rebuilds without a fill or insert before them keep the existing
            // Tags.
            tagRows = false;
        }

        /// <summary>
        /// A target counts as header when it is the column collection, a header, or a child or
        /// grandchild of a header; any other target counts as row area.
        /// </summary>
        private void Rows_MouseUp(Nevron.Nov.UI.NMouseButtonEventArgs arg)
        {
            if ((arg.TargetNode is NColumnCollection) ||
               ((arg.TargetNode as NWidget) is NColumnHeader) ||
               ((arg.TargetNode as NWidget)?.ParentNode is NColumnHeader) ||
               ((arg.TargetNode as NWidget)?.ParentNode?.ParentNode is NColumnHeader))
            {
                if (DisplayHeaderContextMenu)
                {
                    headerContextMenu.ShowContextMenuOnRightClick(arg);
                }
            }
            else
            {
                if(DisplayContextMenu)
                    rowContextMenu.ShowContextMenuOnRightClick(arg);
            }
        }

        private void TableGrid_KeyDown(NKeyEventArgs arg)
        {
            RowOnKeyDown?.Invoke(this, arg);

            // currentRowIndex is the grid row position of the first selected row, or 0 when none
            // is selected.
            var row = tableGrid?.Selection?.FirstSelected;
            var currentRowIndex = row != null ? tableGrid.Rows.IndexOf(row) : 0;

            if (arg.Key.Code == Nevron.Nov.UI.ENKeyCode.Up || arg.Key.Code == Nevron.Nov.UI.ENKeyCode.Numpad8 ||
                arg.Key.Code == Nevron.Nov.UI.ENKeyCode.Down || arg.Key.Code == Nevron.Nov.UI.ENKeyCode.Numpad2)
            {
                // Up and Numpad8 step -1, Down and Numpad2 step +1 through the same code path; a
                // step that would leave the range 0 to Rows.Count-1 becomes 0 and keeps the
                // current row.
                var modifierHeight = (arg.Key.Code == Nevron.Nov.UI.ENKeyCode.Up || arg.Key.Code == Nevron.Nov.UI.ENKeyCode.Numpad8) ? -1 : 1;
                // Example: with 5 rows and the current row at 4, Down gives 5, which is at least
                // 5, so the step is 0 and row 4 stays. With nothing selected, Down moves to row 1
                // because the start is 0.
                if ((currentRowIndex + modifierHeight) >= tableGrid.Rows.Count || (currentRowIndex + modifierHeight) < 0)
                {
                    modifierHeight = 0;
                }

                selectedRowIndex = currentRowIndex + modifierHeight;

                // The item comes from the target row's data row index, not its grid position;
                // setting SelectedObject raises RowClick before the grid selection moves.
                SelectedObject = DataSource[(tableGrid.Rows[selectedRowIndex.Value] as NDataRow).RowIndex];

                tableGrid.Selection.SingleSelect(tableGrid.Rows[selectedRowIndex.Value]);

                arg.Cancel = true;
            }
            else
            if (arg.Key.Code == Nevron.Nov.UI.ENKeyCode.Left || arg.Key.Code == Nevron.Nov.UI.ENKeyCode.Numpad4 ||
                arg.Key.Code == Nevron.Nov.UI.ENKeyCode.Right || arg.Key.Code == Nevron.Nov.UI.ENKeyCode.Numpad6 ||
                arg.Key.Code == Nevron.Nov.UI.ENKeyCode.Home || arg.Key.Code == Nevron.Nov.UI.ENKeyCode.Numpad7 ||
                arg.Key.Code == Nevron.Nov.UI.ENKeyCode.End || arg.Key.Code == Nevron.Nov.UI.ENKeyCode.Numpad1)
            {
                // Cancelling these keys stops the grid's own navigation, so the selection moves
                // only through the branch above.
                arg.Cancel = true;
            }
            else if (arg.Key.Code == Nevron.Nov.UI.ENKeyCode.Enter)
            {
                // Uses the selected row's data row index, falling back to the grid position (0
                // when nothing is selected); the Count check avoids a read past the list, and
                // RowDoubleClick makes Enter act like a double click.
                var dataRowIndex = (row as NDataRow)?.RowIndex ?? currentRowIndex;
                if (DataSource.Count > dataRowIndex)
                {
                    ClickedObject = DataSource[dataRowIndex];
                    RowDoubleClick?.Invoke(this, ClickedObject);
                }


                if (View is ViewBase viewBase)
                {
                    ApplicationContext.Current.HandleKeyboardAction(arg.Key.Code, viewBase);
                }

                arg.Cancel = true;
            }
            else if (arg.Key.Code == Nevron.Nov.UI.ENKeyCode.Delete)
            {
                // Delete is only passed to the application context and cancelled here; rows are
                // not removed by this handler.
                if (View is ViewBase viewBase)
                {
                    ApplicationContext.Current.HandleKeyboardAction(arg.Key.Code, viewBase);
                }

                arg.Cancel = true;
            }
        }

        private void Columns_MouseIn(Nevron.Nov.UI.NMouseOverChangeEventArgs arg)
        {
            ColumnMouseIn?.Invoke(this, arg);
        }

        private void Rows_MouseDown(Nevron.Nov.UI.NMouseButtonEventArgs arg)
        {
            // Takes the data row index from the nearest NDataRow above the target, so the press
            // has to be inside a data row. RowClick fires on every press and RowDoubleClick only
            // for a left double press, after RowClick. Unless Ctrl alone is held, the selection
            // and its classes are cleared, and the next rebuild highlights the row for
            // ClickedObject.
            selectedRowIndex = arg.TargetNode.GetFirstAncestorOfType<NDataRow>().RowIndex;

            ClickedObject = DataSource[selectedRowIndex.Value];

            RowClick?.Invoke(this, ClickedObject);

            if (arg.Button == Nevron.Nov.UI.ENMouseButtons.Left && arg.Clicks == 2)
            {
                RowDoubleClick?.Invoke(this, ClickedObject);
            }

            if (!Nevron.Nov.UI.NKeyboard.CtrlPressedAlone)
            {
                RemoveSelectedRowUserClass();
            }
        }

        private void ContextMenu_Click(object sender, ContextMenuEventArgs e)
        {
            //Can not remove the last column, prevent this so that the table list view always has at least one column
            if (DisplayHeaderContextMenu)
            {
                // When one grid column is left and its item was unchecked, the menu widget item at
                // the same position as the matching Id is checked again and no column is removed;
                // this relies on the widget items and MenuItems sharing one order.
                if (tableGrid.Columns.Count == 1 && !e.Item.IsChecked.GetValueOrDefault())
                {
                    var menu = (NMenu)(sender as ContextMenuControl).GetWidget();
                    for (int i = 0; i < menu.Items.Count; i++)
                    {
                        if ((sender as ContextMenuControl).MenuItems.ToArray()[i].Id == e.Item.Id)
                        {
                            (menu.Items[i] as NCheckableMenuItem).Checked = true;
                        }
                    }
                }
                else
                {
                    // IsChecked already holds the state after the click. Each saved-layout update
                    // below needs an entry with the column's property name, as FirstOrDefault
                    // returns null otherwise.
                    var model = e.Item as TableListColumnMenuItemModel;

                    if (!model.IsChecked.GetValueOrDefault())
                    {
                        // Removable columns leave the grid and are saved as hidden; non-removable
                        // columns stay, their item is checked again, and they are saved as shown.
                        if (model.TableListColumn.Removable)
                        {
                            if (OperatorSpaceTableKey != null)
                            {
                                ApplicationContext.Current.OperatorSpace.SavedTableColumns[OperatorSpaceTableKey].FirstOrDefault(q => q.PropertyName.Equals(model.TableListColumn.Property.Property.Name)).ShowByDefault = false;
                            }

                            tableGrid.Columns.Remove(model.Column);
                        }
                        else
                        {
                            if (OperatorSpaceTableKey != null)
                            {
                                ApplicationContext.Current.OperatorSpace.SavedTableColumns[OperatorSpaceTableKey].FirstOrDefault(q => q.PropertyName.Equals(model.TableListColumn.Property.Property.Name)).ShowByDefault = true;
                            }

                            e.Item.IsChecked = true;
                        }

                        // A single frozen column left after a removal can't be resized; resizing
                        // is turned on again before another column is added next to it.
                        if (tableGrid.Columns.Count == 1 && tableGrid.Columns[0].IsFrozen)
                        {
                            tableGrid.Columns[0].AllowResize = false;
                        }
                    }
                    else
                    {
                        if (tableGrid.Columns.Count == 1 && tableGrid.Columns[0].IsFrozen)
                        {
                            tableGrid.Columns[0].AllowResize = true;
                        }

                        // Add places the column after the existing ones, so a column shown again
                        // appears last.
                        AddColumn(model);

                        if (OperatorSpaceTableKey != null)
                        {
                            ApplicationContext.Current.OperatorSpace.SavedTableColumns[OperatorSpaceTableKey].FirstOrDefault(q => q.PropertyName.Equals(model.TableListColumn.Property.Property.Name)).ShowByDefault = true;
                        }
                    }
                }
            }

            // Runs on every menu click while a key is set, even when DisplayHeaderContextMenu is
            // false.
            if (OperatorSpaceTableKey != null)
            {
                SortSavedColumns();
            }
        }

        /// <summary>
        /// Moves shown entries ahead of hidden ones, keeping their relative order in each part, and
        /// stores a new list under the key. Example: [A shown, B hidden, C shown] becomes [A, C,
        /// B].
        /// </summary>
        private void SortSavedColumns()
        {
            var currentSavedColumns = ApplicationContext.Current.OperatorSpace.SavedTableColumns[OperatorSpaceTableKey].ToList();

            var showByDefaultColumns = currentSavedColumns.FindAll(q => q.ShowByDefault);

            currentSavedColumns.RemoveAll(q => q.ShowByDefault);

            var sortedList = new List<TableColumns>();
            sortedList.AddRange(showByDefaultColumns);
            sortedList.AddRange(currentSavedColumns);

            ApplicationContext.Current.OperatorSpace.SavedTableColumns[OperatorSpaceTableKey] = sortedList;
        }

        /// <summary>
        /// Frozen columns at either end can't be resized or reordered; the column is stored on the
        /// menu item so a later uncheck can remove it and GetColumnDisplayOrder can find it.
        /// </summary>
        private void AddColumn(TableListColumnMenuItemModel model)
        {
            var column = new NDataColumn
            {
                AllowSort = model.TableListColumn.AllowSorting,
                FreezeMode = model.TableListColumn.FreezeMode,
                MinWidth = 50
            };

            if (column.FreezeMode == ENColumnFreezeMode.Start || column.FreezeMode == ENColumnFreezeMode.End)
            {
                column.AllowResize = false;
            }
            else
            {
                column.AllowResize = model.TableListColumn.AllowResize;
            }

            model.Column = column;

            if (column.FreezeMode == ENColumnFreezeMode.Start || column.FreezeMode == ENColumnFreezeMode.End)
            {
                column.AllowReorder = false;
            }

            // The handler is a lambda, so it can't be detached; each created column gets its own.
            column.Header.MouseDown += (Nevron.Nov.UI.NMouseButtonEventArgs arg) =>
            {
                if (DisplayHeaderContextMenu)
                {
                    headerContextMenu.ShowContextMenuOnRightClick(arg);
                }
            };

            column.Bind(this.tableGrid.DataSource, model.Text); //This line has to be before the if(model.TableListColumn.FixedWidth > 0)
            // A FixedWidth above 0 switches to fixed width; 0 or less keeps the default width
            // mode.
            if (model.TableListColumn.FixedWidth > 0)
            {
                column.WidthMode = ENColumnWidthMode.Fixed;
                column.FixedWidth = model.TableListColumn.FixedWidth;
            }

            // An explicit format is deep cloned so the column doesn't share the TableListColumn's
            // instance. Otherwise the format the column holds after Bind is swapped for its
            // C-named counterpart by type, with short dates and right-aligned numbers, while an
            // image format is kept but fixed at 32 by 32.
            if (model.TableListColumn.Format != null)
            {
                column.Format = (NColumnFormat)model.TableListColumn.Format.DeepClone();
            }
            else if (column.Format is NBooleanColumnFormat)
            {
                column.Format = new CBooleanColumnFormat();
            }
            else if (column.Format is NStringColumnFormat)
            {
                column.Format = new CStringColumnFormat();
            }
            else if (column.Format is NEnumColumnFormat)
            {
                column.Format = new CEnumColumnFormat();
            }
            else if (column.Format is NDateTimeColumnFormat)
            {
                column.Format = new CDateTimeColumnFormat()
                {
                    ValueFormatter = new NDateTimeValueFormatter(Nevron.Nov.ENDateTimeValueFormat.Short)
                };
            }
            else if (column.Format is NNumericColumnFormat)
            {
                column.Format = new CNumericColumnFormat()
                {
                    HorizontalAlignment = ENDataCellViewHorizontalAlignment.Right
                };
            }
            else if (column.Format is NVariantColumnFormat)
            {
                column.Format = new CVariantColumnFormat();
            }
            else if (column.Format is NImageColumnFormat imageFormat)
            {
                imageFormat.UseFixedImageHeight = true;
                imageFormat.UseFixedImageWidth = true;
                imageFormat.FixedImageHeight = 32;
                imageFormat.FixedImageWidth = 32;
            }

            // Cancels any double value change on a non-frozen column that shrinks it to 50 or
            // less, matching MinWidth. Example: 120 to 40 is cancelled, while 40 to 45 passes
            // because the value grows.
            column.Changing += (Nevron.Nov.Dom.NEventArgs args) =>
            {
                var valueChangeArg = (NValueChangeEventArgs)args;
                if (args.CurrentTargetNode is NDataColumn dataColumn && valueChangeArg.NewLocalValue is double newValue && valueChangeArg.OldLocalValue is double oldValue)
                {
                    if (!dataColumn.IsFrozen && newValue <= oldValue && newValue <= 50) //Minimum entry column size
                    {
                        valueChangeArg.Cancel = true;
                    }
                }
            };

            tableGrid.Columns.Add(column);

            if (model.TableListColumn.Sorting != null)
            {
                // The column is looked up by DisplayName, so after copy numbering a renamed
                // duplicate is found under its new name.
                tableGrid.SortingRules.Add(new NSortingRule(tableGrid.Columns.GetColumnByFieldName(model.TableListColumn.DisplayName), model.TableListColumn.Sorting.Value));
            }
        }

        private void RemoveAllSortingRules()
        {
            if (tableGrid.SortingRules != null && tableGrid.SortingRules.Count > 0)
            {
                tableGrid.SortingRules.RemoveAllChildren();
            }
        }

        public void RemoveSelectedRow()
        {
            // Removes through RemoveRow using the current row's data row index, so DataSource and
            // the data table stay aligned.
            if (tableGrid?.Selection?.CurrentRow != null)
            {
                RemoveRow((tableGrid.Selection.CurrentRow as NDataRow).RowIndex);
            }
        }

        public void RemoveSelectedRows()
        {
            // Walks the selection backwards and removes only grid rows that are still attached;
            // DataSource and the data table are not touched here, unlike RemoveRow.
            var selection = tableGrid.Selection.SelectedItems.GetReverseIterator();
            while (selection.MoveNext())
            {
                if (selection.Current.ParentNode != null)
                {
                    tableGrid.Rows.Remove(selection.Current);
                }
            }
        }

        /// <summary>
        /// Remove row by index
        /// </summary>
        public void RemoveRow(int index)
        {
            // index is a data index, removed from the table and from DataSource, and from the grid
            // rows only while it is still in range; for a List, an out-of-range index throws
            // ArgumentOutOfRangeException at RemoveAt.
            dataTable?.RemoveRow(index);

            DataSource.RemoveAt(index);

            if (index < tableGrid.Rows.Count)
            {
                tableGrid.Rows.RemoveAt(index);

                tableGrid.Update();
            }
        }

        public void RemoveRow<T>(T model)
        {
            if (IsCompatibleWithDataSource(model))
            {
                // Removes the model's first position in DataSource; an incompatible model throws
                // ArgumentException.
                int index = DataSource.IndexOf(model);

                RemoveRow(index);
            }
            else
            {
                throw new ArgumentException();
            }
        }

        public void RemoveAllRows()
        {
            // dataTable is used without a null check here, so a prior SetDataSource is needed.
            dataTable.RemoveAllRows();

            DataSource.Clear();
        }

        private void CheckTableStylesParamsForError(int columnNumber, double[] widthPercentList)
        {
            // The percentages must sum to at most 100 and must not outnumber the columns.
            if (widthPercentList.Sum() > 100.0)
            {
                throw new ArgumentOutOfRangeException(nameof(widthPercentList), "Sum of widthPercentList must not exceed 100.");
            }
            if (widthPercentList.Length > columnNumber)
            {
                throw new ArgumentOutOfRangeException(nameof(widthPercentList), "Length of widthPercentList must not exceed column number.");
            }
        }

        /// <summary>
        /// Set all the text alignment as the same style
        /// </summary>
        public void SetTableStyles(double[] widthPercentList, ENHorizontalPlacement headerPlacement, ENDataCellViewHorizontalAlignment nodeAlignment)
        {
            var columns = tableGrid.Columns.GetChildren().Items;
            CheckTableStylesParamsForError(columns.Length, widthPercentList);

            // Columns past the list share what is left evenly. Example: 4 columns with [30, 20]
            // give (100 - 50) / 2 = 25 each to columns 3 and 4; with an empty list and 3 columns,
            // each gets 33.33.
            double leftWidthPercent = (widthPercentList.Length == columns.Length) ? 0 :
                ((100 - widthPercentList.Sum()) / (columns.Length - widthPercentList.Length));

            for (int i = 0; i < columns.Length; ++i)
            {
                SetColumnStyle(columns[i] as NColumn, (i < widthPercentList.Length) ? widthPercentList[i] : leftWidthPercent,
                    headerPlacement, nodeAlignment);
            }
        }

        /// <summary>
        /// Set all the text alignment per column
        /// </summary>
        public void SetTableStyles(double[] widthPercentList, ENHorizontalPlacement[] headerHorizontalPlacements, ENDataCellViewHorizontalAlignment[] nodeHorizontalAlignments)
        {
            var columns = tableGrid.Columns.GetChildren().Items;
            CheckTableStylesParamsForError(columns.Length, widthPercentList);

            // Same split as the overload above; placement or alignment arrays shorter than the
            // columns pass null, which leaves the remaining columns' header placement and cell
            // alignment unchanged.
            double leftWidthPercent = (widthPercentList.Length == columns.Length) ? 0 :
                ((100 - widthPercentList.Sum()) / (columns.Length - widthPercentList.Length));

            for (int i = 0; i < columns.Length; ++i)
            {
                SetColumnStyle(columns[i] as NColumn, (i < widthPercentList.Length) ? widthPercentList[i] : leftWidthPercent,
                    (i < headerHorizontalPlacements.Length) ? (ENHorizontalPlacement?)headerHorizontalPlacements[i] : null,
                    (i < nodeHorizontalAlignments.Length) ? (ENDataCellViewHorizontalAlignment?)nodeHorizontalAlignments[i] : null);
            }
        }

        /// <summary>
        /// Sets a percent width and turns resizing off; header placement goes to NColumnHeader
        /// children and alignment only to NStringColumnFormat children, so other formats keep their
        /// alignment.
        /// </summary>
        private void SetColumnStyle(NColumn column, double widthPercent,
            ENHorizontalPlacement? headerHorizontalPlacement, ENDataCellViewHorizontalAlignment? nodeHorizontalAlignment)
        {
            column.WidthMode = ENColumnWidthMode.Percent;
            column.WidthPercent = widthPercent;
            column.AllowResize = false;

            foreach (NNode child in column.GetChildren().Items)
            {
                if (child is NColumnHeader columnHeader)
                {
                    if (headerHorizontalPlacement != null)
                    {
                        columnHeader.HorizontalPlacement = headerHorizontalPlacement.Value;
                    }
                }
                else
                {
                    if (child is NStringColumnFormat stringColumnFormat)
                    {
                        if (nodeHorizontalAlignment != null)
                        {
                            stringColumnFormat.HorizontalAlignment = nodeHorizontalAlignment.Value;
                        }
                    }
                }
            }
        }

        public ContextMenuControl GetHeaderContextMenu()
        {
            return headerContextMenu;
        }

        /// <summary>
        /// If the row context menu is required, please set the items for this property.
        /// Don't forget to use RowContextMenuClick event to link your behavior.
        /// </summary>
        public IEnumerable<ContextMenuItemModelBase> RowContextMenuItem
        {
            get { return rowContextMenu.MenuItems; }
            set { rowContextMenu.MenuItems = value; }
        }

        public bool AllowReorderColumns 
        { 
            get{ return tableGrid.AllowReorderColumns; }
            set{ tableGrid.AllowReorderColumns = value; }
        }

        /// <summary>
        /// Initialize the TableListView component, including setting up the grid, context menus, and other UI elements.
        /// </summary>
        private void InitializeComponents()
        {
            // The grid's own context menu is hidden so this class's header and row menus are used;
            // AutoCreateColumns is off so only AddColumn creates columns, and selection starts as
            // None.
            tableView = new CTableGridView();

            tableView.ContextMenu.Show = false;

            tableView.GroupingPanel.Visibility = Nevron.Nov.UI.ENVisibility.Collapsed;

            tableView.VScrollBar.ValueChanged += (e) =>
            {
                VScrollPositionChanged?.Invoke(tableView.VScrollBar.Value);
            };

            tableGrid = tableView.Grid;
            tableGrid.AllowSortColumns = true;
            tableGrid.RowHeaders.Visible = false;

            tableGrid.AllowFilterColumns = false;
            tableGrid.AutoCreateColumns = false;

            tableGrid.AllowReorderColumns = false;

            tableGrid.Selection.Mode = Nevron.Nov.UI.ENSelectionMode.None;

            DisplayContextMenu = true;

            headerContextMenu = this.CreateControl<ContextMenuControl>();
            //Due to the height limit this allow table list view hide the menu item that is outside the parent widget, and allow them to use vertical scroll
            headerContextMenu.EnableScroll = true;
            //Allow table header context menu display in after make a checkable table item selection (eg: Column chooser)
            headerContextMenu.ContextMenuPersistent = true;
            headerContextMenu.Click += ContextMenu_Click;

            // Not persistent, unlike the header menu; its items come through RowContextMenuItem.
            rowContextMenu = this.CreateControl<ContextMenuControl>();
            rowContextMenu.ContextMenuPersistent = false;

            // Attached once here; the handler then detaches and reattaches the row and key
            // handlers on every rebuild.
            tableGrid.RowsRebuilded += TableGrid_RowsRebuilded;
        }

        /// <summary>
        /// Enable or disable the sorting feature for the specified column
        /// </summary>
        public void EnableColumnSorting(int columnIndex, bool enable)
        {
            // columnIndex is a position in the grid's Columns, which holds only the shown columns.
            tableGrid.Columns[columnIndex].AllowSort = enable;
        }
        #endregion
    }
}
