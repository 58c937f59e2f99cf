// Stand-in for the Nevron Open Vision library (Nevron.Nov.UI): item controls (list box, combo box, tree
// view, tabs) and scrolling. Items are real child nodes; selecting an item raises the selection events.
using System;
using System.Collections.Generic;
using Nevron.Nov.DataStructures;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;

namespace Nevron.Nov.UI
{
    public class NSelectEventArgs<T> : NEventArgs
    {
        public NSelectEventArgs(NNode target, T item) : base(target)
        {
            Item = item;
        }

        public T Item { get; }
    }

    /// <summary>Selected items of a list or tree; raises Selected/Deselected as the set changes.</summary>
    public class NSelection<TItem> where TItem : NNode
    {
        readonly NNode owner;
        readonly List<TItem> selected = new List<TItem>();

        public NSelection(NNode owner)
        {
            this.owner = owner;
        }

        public ENSelectionMode Mode { get; set; } = ENSelectionMode.Single;
        public int SelectedCount => selected.Count;
        public NList<TItem> SelectedItems => new NList<TItem>(selected);
        public TItem FirstSelected => selected.Count > 0 ? selected[0] : null;

        public event Function<NSelectEventArgs<TItem>> Selected;
        public event Function<NSelectEventArgs<TItem>> Deselected;

        internal event Action Changed;

        public bool IsSelected(TItem item) => selected.Contains(item);

        public void SingleSelect(TItem item)
        {
            foreach (var other in selected.ToArray())
            {
                if (!Equals(other, item)) Remove(other);
            }
            if (item != null && !selected.Contains(item)) AddItem(item);
            Changed?.Invoke();
        }

        public void MultiSelect(TItem item)
        {
            if (item != null && !selected.Contains(item)) AddItem(item);
            Changed?.Invoke();
        }

        public void ToggleSelect(TItem item)
        {
            if (selected.Contains(item)) Remove(item);
            else AddItem(item);
            Changed?.Invoke();
        }

        public void DeselectAll()
        {
            foreach (var item in selected.ToArray()) Remove(item);
            Changed?.Invoke();
        }

        public void Clear() => DeselectAll();

        void AddItem(TItem item)
        {
            selected.Add(item);
            Selected?.Invoke(new NSelectEventArgs<TItem>(owner, item));
        }

        void Remove(TItem item)
        {
            if (selected.Remove(item)) Deselected?.Invoke(new NSelectEventArgs<TItem>(owner, item));
        }
    }

    public class NListBoxItem : NContentHolder
    {
        public static readonly NSchema NListBoxItemSchema = NSchema.Create(typeof(NListBoxItem), NContentHolderSchema);

        public NListBoxItem() { }

        public NListBoxItem(object content) : base(content) { }

        /// <summary>The text of the item's label content.</summary>
        public string Text
        {
            get => (Content as NLabel)?.Text;
            set => Content = new NLabel(value);
        }

    }

    public class NListBoxItemCollection : NNodeCollection<NListBoxItem>
    {
        public static readonly NSchema NListBoxItemCollectionSchema = NSchema.Create(typeof(NListBoxItemCollection), NNodeSchema);
    }

    public class NListBoxSelection : NSelection<NListBoxItem>
    {
        public NListBoxSelection() : base(null) { }

        public NListBoxSelection(NNode owner) : base(owner) { }
    }

    public class NListBox : NScrollContentBase
    {
        public static readonly NSchema NListBoxSchema = NSchema.Create(typeof(NListBox), NScrollContentBaseSchema);

        public NListBox()
        {
            Items = new NListBoxItemCollection();
            Selection = new NListBoxSelection(this);
        }

        NListBoxItemCollection items;

        public NListBoxItemCollection Items
        {
            get => items;
            set { ReplaceChild(items, value); items = value; }
        }

        public NListBoxSelection Selection { get; set; }
    }

    public class NComboBoxItem : NListBoxItem
    {
        public NComboBoxItem() { }

        public NComboBoxItem(object content) : base(content) { }
    }

    public class NComboBoxItemCollection : NNodeCollection<NComboBoxItem>
    {
    }

    public class NComboBox : NWidget
    {
        public static readonly NSchema NComboBoxSchema = NSchema.Create(typeof(NComboBox), NWidgetSchema);
        public static readonly NProperty SelectedIndexProperty = NComboBoxSchema.AddSlot("SelectedIndex", typeof(int), -1);

        static NComboBox()
        {
            SelectedIndexProperty.Changed = (node, data) => ((NComboBox)node).OnSelectedIndexChanged(data);
        }

        public NComboBox()
        {
            Items = new NComboBoxItemCollection();
            AppendChild(Items);
            Items.ChildRemoved += arg =>
            {
                if (SelectedIndex >= Items.Count) SelectedIndex = Items.Count - 1;
            };
        }

        public NComboBoxItemCollection Items { get; }

        /// <summary>The edit part: shows the selected item's text, or what is typed.</summary>
        public NTextBox TextBox { get; } = new NTextBox();

        public string Text { get => TextBox.Text; set => TextBox.Text = value; }

        /// <summary>The index of the first item whose Tag equals the given value, or -1.</summary>
        public int IndexOfItemWithTag(object tag)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (Equals(Items[i].Tag, tag)) return i;
            }
            return -1;
        }

        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }

        public NComboBoxItem SelectedItem
        {
            get => SelectedIndex >= 0 && SelectedIndex < Items.Count ? Items[SelectedIndex] : null;
            set => SelectedIndex = value == null ? -1 : Items.IndexOf(value);
        }

        /// <summary>
        /// Nothing in this stub ever sets IsPopupOpened, so it stays false, while in the library it
        /// is true while the drop-down list is shown.
        /// </summary>
        public bool IsPopupOpened { get; private set; }
        public NSymbolButton DropDownButton { get; } = new NSymbolButton();
        public ENScrollMode HScrollMode { get; set; } = ENScrollMode.WhenNeeded;

        public event Function<NValueChangeEventArgs> SelectedIndexChanged;

        protected virtual void OnSelectedIndexChanged(NValueChangeData data)
        {
            TextBox.Text = SelectedItem?.Text ?? string.Empty;
            SelectedIndexChanged?.Invoke(new NValueChangeEventArgs(this, data));
        }

    }

    public class NTreeViewItem : NWidget
    {
        public static readonly NSchema NTreeViewItemSchema = NSchema.Create(typeof(NTreeViewItem), NWidgetSchema);
        public static readonly NProperty ExpandedProperty = NTreeViewItemSchema.AddSlot("Expanded", typeof(bool), false);
        public static readonly NProperty SymbolProperty = NTreeViewItemSchema.AddSlot("Symbol", typeof(NSymbol), null);

        NTreeViewItemHeader header;

        static NTreeViewItem()
        {
            ExpandedProperty.Changed = (node, data) => ((NTreeViewItem)node).ExpandedChanged?.Invoke(new NValueChangeEventArgs(node, data));
        }

        public NTreeViewItem()
        {
            Items = new NTreeViewItemCollection();
            AppendChild(Items);
        }

        public NTreeViewItem(object header) : this()
        {
            this.header = new NTreeViewItemHeader(header);
            InsertChild(0, this.header);
        }

        /// <summary>Holds the widget the item shows.</summary>
        public NTreeViewItemHeader Header => header;

        public NTreeViewItemCollection Items { get; }
        /// <summary>
        /// Setting Expanded here only raises ExpandedChanged and neither shows nor hides the child
        /// items, as the library's tree view does.
        /// </summary>
        public bool Expanded { get => (bool)GetValue(ExpandedProperty); set => SetValue(ExpandedProperty, value); }

        public event Function<NValueChangeEventArgs> ExpandedChanged;
    }

    public class NTreeViewItemHeader : NContentHolder
    {

        public NTreeViewItemHeader(object content) : base(content) { }
    }

    public class NTreeViewItemCollection : NNodeCollection<NTreeViewItem>
    {
        public static readonly NSchema NTreeViewItemCollectionSchema = NSchema.Create(typeof(NTreeViewItemCollection), NNodeSchema);
    }

    public class NTreeViewRootItemCollection : NTreeViewItemCollection
    {
        public static readonly NSchema NTreeViewRootItemCollectionSchema = NSchema.Create(typeof(NTreeViewRootItemCollection), NTreeViewItemCollectionSchema);
    }

    public class NTreeViewSelection : NSelection<NTreeViewItem>
    {
        public NTreeViewSelection(NNode owner) : base(owner) { }
    }

    public class NTreeView : NScrollContentBase
    {
        public static readonly NSchema NTreeViewSchema = NSchema.Create(typeof(NTreeView), NScrollContentBaseSchema);

        public NTreeView()
        {
            Items = new NTreeViewRootItemCollection();
            AppendChild(Items);
            Selection = new NTreeViewSelection(this);
            Selection.Changed += () =>
            {
                var old = selectedPath;
                selectedPath = Selection.FirstSelected;
                SelectedPathChanged?.Invoke(new NValueChangeEventArgs(this, new NValueChangeData(null, old, selectedPath)));
            };
        }

        public NTreeViewRootItemCollection Items { get; }
        public NTreeViewSelection Selection { get; }
        public NTreeViewItem SelectedItem
        {
            get => Selection.FirstSelected;
            set => Selection.SingleSelect(value);
        }

        NTreeViewItem selectedPath;

        /// <summary>Raised when the selection changed; old and new value are the first selected items.</summary>
        public event Function<NValueChangeEventArgs> SelectedPathChanged;
    }

    public class NScrollBar : NWidget
    {
        public static readonly NSchema NScrollBarSchema = NSchema.Create(typeof(NScrollBar), NWidgetSchema);
        public static readonly NProperty ValueProperty = NScrollBarSchema.AddSlot("Value", typeof(double), 0.0);

        static NScrollBar()
        {
            ValueProperty.Changed = (node, data) => ((NScrollBar)node).ValueChanged?.Invoke(new NValueChangeEventArgs(node, data));
        }

        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }

        public event Function<NValueChangeEventArgs> ValueChanged;
    }

    public class NVScrollBar : NScrollBar
    {
        public static readonly NSchema NVScrollBarSchema = NSchema.Create(typeof(NVScrollBar), NScrollBarSchema);

        public double DefaultWidth { get; set; } = 16;
    }

    public class NHScrollBar : NScrollBar
    {
        public static readonly NSchema NHScrollBarSchema = NSchema.Create(typeof(NHScrollBar), NScrollBarSchema);
    }

    /// <summary>A widget that can scroll its content, with two scroll bars.</summary>
    public class NScrollContentBase : NWidget
    {
        public static readonly NSchema NScrollContentBaseSchema = NSchema.Create(typeof(NScrollContentBase), NWidgetSchema);

        public NScrollContentBase()
        {
            VScrollBar = new NVScrollBar();
            HScrollBar = new NHScrollBar();
        }

        public NVScrollBar VScrollBar { get; }
        public NHScrollBar HScrollBar { get; }
        /// <summary>
        /// These scroll modes and no-scroll alignments are only stored in this stub and never read,
        /// while the library uses them to decide when the scroll bars appear and where content
        /// smaller than the view is placed.
        /// </summary>
        public ENScrollMode HScrollMode { get; set; } = ENScrollMode.WhenNeeded;
        public ENScrollMode VScrollMode { get; set; } = ENScrollMode.WhenNeeded;
        public ENNoScrollHAlign NoScrollHAlign { get; set; }
        public ENNoScrollVAlign NoScrollVAlign { get; set; }
    }

    public class NScrollContent : NScrollContentBase
    {
        public static readonly NSchema NScrollContentSchema = NSchema.Create(typeof(NScrollContent), NScrollContentBaseSchema);

        NWidget content;

        public NScrollContent() { }

        public NScrollContent(object content)
        {
            Content = NWidget.FromObject(content);
        }

        public double SmallVScrollChange { get; set; } = 10;
        public double SmallHScrollChange { get; set; } = 10;

        /// <summary>Moves the scroll bar of that direction by the given number of small changes.</summary>
        public void ScrollInDirection(ENCompassDirection direction, double steps)
        {
            // The new Value is not clamped in this stub, so scrolling past either end gives
            // negative or unbounded positions, while the library keeps scroll positions within the
            // scroll range.
            switch (direction)
            {
                case ENCompassDirection.North: VScrollBar.Value -= SmallVScrollChange * steps; break;
                case ENCompassDirection.South: VScrollBar.Value += SmallVScrollChange * steps; break;
                case ENCompassDirection.West: HScrollBar.Value -= SmallHScrollChange * steps; break;
                case ENCompassDirection.East: HScrollBar.Value += SmallHScrollChange * steps; break;
            }
        }

        public NWidget Content
        {
            get => content;
            set { ReplaceChild(content, value); content = value; }
        }

        protected override NSize MeasureContent(bool defaultMeasure) => content?.GetMeasure() ?? NSize.Zero;
    }

    public class NTabPage : NWidget
    {
        public static readonly NSchema NTabPageSchema = NSchema.Create(typeof(NTabPage), NWidgetSchema);

        NWidget header, content;

        public NTabPage(object header, object content)
        {
            Header = new NTabPageHeader(header);
            if (content != null) Content = NWidget.FromObject(content);
        }

        public NTabPageHeader Header
        {
            get => (NTabPageHeader)header;
            set { ReplaceChild(header, value); header = value; }
        }

        public NWidget Content
        {
            get => content;
            set { ReplaceChild(content, value); content = value; }
        }

        public NTab Tab => GetFirstAncestor<NTab>();

        public bool IsSelected => Tab?.SelectedPage == this;
    }

    public class NTabPageHeader : NContentHolder
    {
        public static readonly NSchema NTabPageHeaderSchema = NSchema.Create(typeof(NTabPageHeader), NContentHolderSchema);

        public NTabPageHeader(object content) : base(content) { }
    }

    public class NTabPageCollection : NNodeCollection<NTabPage>
    {
    }

    public class NTab : NWidget
    {
        public static readonly NSchema NTabSchema = NSchema.Create(typeof(NTab), NWidgetSchema);
        public static readonly NProperty SelectedIndexProperty = NTabSchema.AddSlot("SelectedIndex", typeof(int), -1);

        static NTab()
        {
            SelectedIndexProperty.Changed = (node, data) => ((NTab)node).OnSelectedIndexChanged(data);
        }

        public NTab()
        {
            TabPages = new NTabPageCollection();
            AppendChild(TabPages);
            TabPages.ChildInserted += arg =>
            {
                if (SelectedIndex < 0) SelectedIndex = 0;
            };
            TabPages.ChildRemoved += arg =>
            {
                if (SelectedIndex >= TabPages.Count) SelectedIndex = TabPages.Count - 1;
            };
        }

        public NTabPageCollection TabPages { get; }
        public NWidget TabSpinner { get; } = new NStackPanel();

        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }

        public NTabPage SelectedPage
        {
            get => SelectedIndex >= 0 && SelectedIndex < TabPages.Count ? TabPages[SelectedIndex] : null;
            set => SelectedIndex = value == null ? -1 : TabPages.IndexOf(value);
        }

        public event Function<NValueChangeEventArgs> SelectedIndexChanged;

        protected virtual void OnSelectedIndexChanged(NValueChangeData data) => SelectedIndexChanged?.Invoke(new NValueChangeEventArgs(this, data));
    }
}
