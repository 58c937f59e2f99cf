// Stands for Telerik's RadGridView family (Telerik.Windows.Controls, .GridView, Telerik.Windows.Data):
// the grid holds its items source, selection, columns and sort descriptors; cells and rows hold
// the row item. Cell events are declared for the behaviors that attach to them. A bound column reads
// the item's property that its unique name names.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class RadGridView : Control
    {
        public object ItemsSource { get; set; }

        public object SelectedItem { get; set; }

        public IEnumerable Items
        {
            get { return ItemsSource as IEnumerable ?? Enumerable.Empty<object>(); }
        }

        public GridViewColumnCollection Columns { get; } = new GridViewColumnCollection();

        public SortDescriptorCollection SortDescriptors { get; } = new SortDescriptorCollection();

        public event EventHandler<CellEventArgs> CellLoaded;

        public event EventHandler<CellEventArgs> CellUnloaded;
    }

    public class GridViewColumn : DependencyObject
    {
        public object Header { get; set; }

        public bool IsVisible { get; set; } = true;
    }

    public class GridViewBoundColumnBase : GridViewColumn
    {
        /// <summary>
        /// The column's name; a bound column is bound to the item's property (or dotted path) of that name.
        /// </summary>
        public string UniqueName { get; set; }

        public int DisplayIndex { get; set; }

        /// <summary>
        /// The value that the column shows for an item: the bound property's value, null where the path ends early.
        /// </summary>
        public object GetValueForItem(object item)
        {
            object value = item;
            foreach (string name in (UniqueName ?? string.Empty).Split('.'))
            {
                if (value == null)
                    return null;
                var property = value.GetType().GetProperty(name);
                if (property == null)
                    return null;
                value = property.GetValue(value, null);
            }
            return value;
        }
    }

    public class GridViewColumnCollection : ObservableCollection<GridViewColumn>
    {
    }

    public class RadRowItem : Control
    {
        public object Item { get; set; }
    }

    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(GridViewCell cell)
        {
            Cell = cell;
        }

        public GridViewCell Cell { get; private set; }
    }
}

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewRowItem : RadRowItem
    {
    }

    public class GridViewCell : Control
    {
        public GridViewRowItem ParentRow { get; set; }
    }

    public class ColumnSortDescriptor : ISortDescriptor
    {
        public GridViewColumn Column { get; set; }

        public ListSortDirection SortDirection { get; set; }
    }
}

namespace Telerik.Windows.Data
{
    public interface ISortDescriptor
    {
    }

    public class SortDescriptorCollection : ObservableCollection<ISortDescriptor>
    {
    }
}
