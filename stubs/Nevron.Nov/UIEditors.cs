// Stand-in for the Nevron Open Vision library (Nevron.Nov.UI): text boxes, up-downs, date/time boxes,
// sliders, progress bars, splitters, menus and other editors. Plain: values are kept and their change
// events fire.
using System;
using System.Collections.Generic;
using Nevron.Nov.DataStructures;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;

namespace Nevron.Nov.UI
{
    public class NTextBox : NWidget
    {
        public static readonly NSchema NTextBoxSchema = NSchema.Create(typeof(NTextBox), NWidgetSchema);
        public static readonly NProperty TextProperty = NTextBoxSchema.AddSlot("Text", typeof(string), string.Empty);
        public static readonly NProperty HintProperty = NTextBoxSchema.AddSlot("Hint", typeof(string), null);
        public static readonly NProperty HintFillProperty = NTextBoxSchema.AddSlot("HintFill", typeof(NFill), null);
        public static readonly NProperty MaxLengthProperty = NTextBoxSchema.AddSlot("MaxLength", typeof(int), int.MaxValue);
        public static readonly NProperty MultilineProperty = NTextBoxSchema.AddSlot("Multiline", typeof(bool), false);
        public static readonly NProperty AcceptsEnterProperty = NTextBoxSchema.AddSlot("AcceptsEnter", typeof(bool), false);
        public static readonly NProperty TextAlignProperty = NTextBoxSchema.AddSlot("TextAlign", typeof(ENTextHorzAlign), ENTextHorzAlign.Left);
        public static readonly NProperty ReadOnlyProperty = NTextBoxSchema.AddSlot("ReadOnly", typeof(bool), false);

        static NTextBox()
        {
            TextProperty.Changed = (node, data) => ((NTextBox)node).OnTextChanged(data);
        }

        public NTextBox() { }

        public NTextBox(string text)
        {
            Text = text;
        }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value ?? string.Empty); }
        public string Hint { get => (string)GetValue(HintProperty); set => SetValue(HintProperty, value); }
        public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }
        public bool Multiline { get => (bool)GetValue(MultilineProperty); set => SetValue(MultilineProperty, value); }
        public bool AcceptsEnter { get => (bool)GetValue(AcceptsEnterProperty); set => SetValue(AcceptsEnterProperty, value); }
        public ENTextHorzAlign TextAlign { get => (ENTextHorzAlign)GetValue(TextAlignProperty); set => SetValue(TextAlignProperty, value); }
        public bool ReadOnly { get => (bool)GetValue(ReadOnlyProperty); set => SetValue(ReadOnlyProperty, value); }
        public bool AcceptsTab { get; set; }
        public char PasswordChar { get; set; }
        public bool SelectAllOnFocus { get; set; }

        /// <summary>The caret index (the end of the selection).</summary>
        public int CaretPos => SelectionStart + SelectionLength;

        public void SetCaretPos(int index)
        {
            SelectionStart = Math.Min(Math.Max(index, 0), Text.Length);
            SelectionLength = 0;
        }
        public ENScrollMode HScrollMode { get; set; } = ENScrollMode.WhenNeeded;
        public ENScrollMode VScrollMode { get; set; } = ENScrollMode.WhenNeeded;
        public int SelectionStart { get; set; }
        public int SelectionLength { get; set; }

        public event Function<NValueChangeEventArgs> TextChanged;

        protected virtual void OnTextChanged(NValueChangeData data) => TextChanged?.Invoke(new NValueChangeEventArgs(this, data));

        public void SelectAll()
        {
            SelectionStart = 0;
            SelectionLength = Text.Length;
        }

        /// <summary>Puts text in place of the selection; false when MaxLength would be passed.</summary>
        public virtual bool InsertReplaceText(string text)
        {
            var start = Math.Min(SelectionStart, Text.Length);
            var length = Math.Min(SelectionLength, Text.Length - start);
            var result = Text.Substring(0, start) + text + Text.Substring(start + length);
            if (result.Length > MaxLength) return false;
            Text = result;
            SelectionStart = start + text.Length;
            SelectionLength = 0;
            return true;
        }

        public virtual bool InsertReplaceChar(char ch) => InsertReplaceText(ch.ToString());

        public bool AlwaysShowCaret { get; set; }

        /// <summary>The widget of the text box's context popup (a menu).</summary>
        protected virtual NWidget CreatePopupWidget() => new NMenu();

        public virtual bool RemoveSelectedText()
        {
            if (SelectionLength == 0) return false;
            return InsertReplaceText(string.Empty);
        }
    }

    public struct NMaskedTextBoxCaretPos
    {
        public NMaskedTextBoxCaretPos(int insertIndex, bool isValid)
        {
            InsertIndex = insertIndex;
            IsValid = isValid;
        }

        public int InsertIndex { get; }
        public bool IsValid { get; }
    }

    public class NMaskInputRejectedEventArgs : NEventArgs
    {
        public NMaskInputRejectedEventArgs(NEvent routedEvent, NNode target, char ch, ENMaskedTextBoxRejectReason reason) : base(target)
        {
            Event = routedEvent;
            Char = ch;
            RejectReason = reason;
        }

        public NEvent Event { get; }
        public char Char { get; }
        public ENMaskedTextBoxRejectReason RejectReason { get; }

        /// <summary>Sends the event from its target up through the ancestors.</summary>
        public void Raise() => TargetNode.RaiseRoutedEventFrom(Event, this);
    }

    public class NMaskedTextBox : NTextBox
    {
        public static readonly NSchema NMaskedTextBoxSchema = NSchema.Create(typeof(NMaskedTextBox), NTextBoxSchema);

        public NMaskedTextBox() { }

        public static readonly NEvent MaskInputRejectedEvent = new NEvent("MaskInputRejected");

        /// <summary>
        /// Mask is only stored in this stub: setting it neither formats Text nor checks typed
        /// characters, and nothing here raises MaskInputRejectedEvent, whereas the library's masked
        /// text box applies the mask to its text and input.
        /// </summary>
        public string Mask { get; set; }

        /// <summary>The caret: InsertIndex is where the next typed character goes.</summary>
        public new NMaskedTextBoxCaretPos CaretPos => new NMaskedTextBoxCaretPos(SelectionStart, Mask != null && SelectionStart < Mask.Length);

        public char PromptChar { get; set; } = '_';

        public void MoveCaret(ENCaretMoveDirection direction)
        {
            // Only the Next direction does anything in this stub: it moves the caret one character
            // forward and never past the end of Text. Every other direction leaves the caret where
            // it is.
            if (direction == ENCaretMoveDirection.Next && SelectionStart < Text.Length) SelectionStart++;
        }


    }

    public interface INSearchableListBox
    {
        char[] SearchString { get; set; }
    }

    /// <summary>A list box that keeps the search string of an auto-complete popup.</summary>
    public class NSearchableListBox : NListBox, INSearchableListBox
    {
        public char[] SearchString { get; set; }
    }

    public class NDropDownEditDropDownButton : NButton
    {
    }

    /// <summary>A text box with a popup list of the data source items whose text matches the typed text.</summary>
    public class NAutoCompleteBox : NWidget
    {
        public static readonly NSchema NAutoCompleteBoxSchema = NSchema.Create(typeof(NAutoCompleteBox), NWidgetSchema);
        public static readonly NChild ListBoxChild = NAutoCompleteBoxSchema.AddChild("ListBox", typeof(NListBox));
        public static readonly NChild PairBoxChild = NAutoCompleteBoxSchema.AddChild("PairBox", typeof(NPairBox));

        readonly NPairBox pairBox;

        /// <summary>Child 0 is the drop-down list (shown while the popup is open), child 1 the pair
        /// box whose first box is the text box; callers may put a text box of their own there.</summary>
        public NAutoCompleteBox()
        {
            ListBox = new NSearchableListBox { Visibility = ENVisibility.Collapsed };
            SetChild(ListBoxChild, ListBox);
            pairBox = new NPairBox(new NTextBox(), null);
            SetChild(PairBoxChild, pairBox);
        }

        public NTextBox TextBox => (NTextBox)pairBox.Box1;
        public NListBox ListBox { get; }
        public string Text { get => TextBox.Text; set => TextBox.Text = value; }
        public bool CaseSensitive { get; set; }
        public ENStringMatchMode StringMatchMode { get; set; }
        public bool IsPopupOpen { get; private set; }

        public event Function<NValueChangeEventArgs> TextChanged
        {
            add => TextBox.TextChanged += value;
            remove => TextBox.TextChanged -= value;
        }

        public void InitAutoComplete<T>(INIterable<T> dataSource) => InitAutoComplete(dataSource, null);

        /// <summary>Fills the popup list with one item per data source entry (made by the factory, if any).</summary>
        public void InitAutoComplete<T>(INIterable<T> dataSource, NWidgetFactory<T> factory)
        {
            ListBox.Items.Clear();
            var iterator = dataSource.GetIterator();
            while (iterator.MoveNext())
            {
                var item = iterator.Current;
                var content = factory != null ? factory.CreateWidget(item) : NWidget.FromObject(item);
                ListBox.Items.Add(new NListBoxItem(content) { Tag = item });
            }
        }

        public void OpenPopup()
        {
            if (IsPopupOpen || !OnPopupOpening() || !ShouldShowPopup(ListBox)) return;
            IsPopupOpen = true;
            ListBox.Visibility = ENVisibility.Visible;
        }

        public void ClosePopup()
        {
            if (!IsPopupOpen) return;
            IsPopupOpen = false;
            ListBox.Visibility = ENVisibility.Collapsed;
            OnPopupClosed();
        }

        public void TogglePopup()
        {
            if (IsPopupOpen) ClosePopup();
            else OpenPopup();
        }

        protected virtual bool OnPopupOpening() => true;

        protected virtual bool ShouldShowPopup(NListBox listBox) => listBox.Items.Count > 0;

        protected virtual void OnPopupClosed() { }
    }

    public class NUpDown : NWidget
    {
        public static readonly NSchema NUpDownSchema = NSchema.Create(typeof(NUpDown), NWidgetSchema);
    }

    public class NNumericUpDown : NUpDown
    {
        public static readonly NSchema NNumericUpDownSchema = NSchema.Create(typeof(NNumericUpDown), NUpDownSchema);
        public static readonly NProperty ValueProperty = NNumericUpDownSchema.AddSlot("Value", typeof(double), 0.0);
        public static readonly NProperty MinimumProperty = NNumericUpDownSchema.AddSlot("Minimum", typeof(double), 0.0);
        public static readonly NProperty MaximumProperty = NNumericUpDownSchema.AddSlot("Maximum", typeof(double), 100.0);

        static NNumericUpDown()
        {
            ValueProperty.Changed = (node, data) => ((NNumericUpDown)node).OnValueChanged(data);
            MaximumProperty.Changed = (node, data) => ((NNumericUpDown)node).OnMaximumChanged(data);
        }

        public NNumericUpDown()
        {
            TextBox = new NTextBox();
            AppendChild(TextBox);
        }

        public NTextBox TextBox { get; }
        public NSymbolButton IncreaseButton { get; } = new NSymbolButton(ENSymbolShape.ChevronUpBold);
        public NSymbolButton DecreaseButton { get; } = new NSymbolButton(ENSymbolShape.ChevronDownBold);

        public NNumericUpDown(double minimum, double maximum) : this()
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, Math.Min(Math.Max(value, Minimum), Maximum)); }
        public double Minimum { get => (double)GetValue(MinimumProperty); set => SetValue(MinimumProperty, value); }
        public double Maximum { get => (double)GetValue(MaximumProperty); set => SetValue(MaximumProperty, value); }

        public event Function<NValueChangeEventArgs> ValueChanged;

        protected virtual void OnValueChanged(NValueChangeData data) => ValueChanged?.Invoke(new NValueChangeEventArgs(this, data));

        protected virtual void OnMaximumChanged(NValueChangeData data)
        {
            if (Value > Maximum) Value = Maximum;
        }
    }

    public class NCalendarHeader : NWidget
    {
        public static readonly NSchema NCalendarHeaderSchema = NSchema.Create(typeof(NCalendarHeader), NWidgetSchema);

        public NSymbolButton PrevPageButton { get; } = new NSymbolButton(ENSymbolShape.ArrowheadRight);
        public NSymbolButton NextPageButton { get; } = new NSymbolButton(ENSymbolShape.ArrowheadRight);
        public NButton TitleButton { get; } = new NButton(new NLabel());
    }

    public class NYearPickerCell : NContentHolder
    {

    }

    public class NYearPicker : NWidget
    {
    }

    public class NCalendar : NWidget
    {
        public static readonly NSchema NCalendarSchema = NSchema.Create(typeof(NCalendar), NWidgetSchema);
        public static readonly NProperty SelectedDateProperty = NCalendarSchema.AddSlot("SelectedDate", typeof(DateTime), DateTime.Today);

        static NCalendar()
        {
            SelectedDateProperty.Changed = (node, data) => ((NCalendar)node).SelectedDateChanged?.Invoke(new NValueChangeEventArgs(node, data));
        }

        public DateTime SelectedDate { get => (DateTime)GetValue(SelectedDateProperty); set => SetValue(SelectedDateProperty, value); }
        public NCalendarHeader Header { get; } = new NCalendarHeader();
        public NSingleVisiblePanel Content { get; } = new NSingleVisiblePanel();
        public NYearPicker YearPicker { get; } = new NYearPicker();

        public event Function<NValueChangeEventArgs> SelectedDateChanged;
    }

    public class NDateTimeTextBox : NTextBox
    {
        public static readonly NSchema NDateTimeTextBoxSchema = NSchema.Create(typeof(NDateTimeTextBox), NTextBoxSchema);
    }

    /// <summary>A date/time edit: a text box showing the selected date and a popup with a calendar and time selector.</summary>
    public class NDateTimeBox : NWidget
    {
        public static readonly NSchema NDateTimeBoxSchema = NSchema.Create(typeof(NDateTimeBox), NWidgetSchema);
        public static readonly NProperty SelectedDateProperty = NDateTimeBoxSchema.AddSlot("SelectedDate", typeof(DateTime), DateTime.Today);
        public static readonly NProperty ModeProperty = NDateTimeBoxSchema.AddSlot("Mode", typeof(ENDateTimeBoxMode), ENDateTimeBoxMode.Date);

        static NDateTimeBox()
        {
            SelectedDateProperty.Changed = (node, data) => ((NDateTimeBox)node).OnSelectedDateChanged(data);
            ModeProperty.Changed = (node, data) => ((NDateTimeBox)node).OnModeChanged(data);
        }

        public NDateTimeBox()
        {
            TextBox = new NTextBox();
            AppendChild(TextBox);
        }

        public NTextBox TextBox { get; set; }
        public NSymbolButton DropDownButton { get; } = new NSymbolButton(ENSymbolShape.ArrowheadDown);
        public bool HasTodayButton { get; set; } = true;
        public DateTime SelectedDate { get => (DateTime)GetValue(SelectedDateProperty); set => SetValue(SelectedDateProperty, value); }
        public ENDateTimeBoxMode Mode { get => (ENDateTimeBoxMode)GetValue(ModeProperty); set => SetValue(ModeProperty, value); }
        public string Format { get; set; }
        /// <summary>The window of the calendar and time selector.</summary>
        public NPopupWindow Popup { get; } = new NPopupWindow();

        public bool IsPopupOpen => Popup.IsOpened;

        public event Function<NValueChangeEventArgs> SelectedDateChanged;

        protected virtual void OnSelectedDateChanged(NValueChangeData data)
        {
            TextBox.Text = ((DateTime)data.NewValue).ToString(Format);
            SelectedDateChanged?.Invoke(new NValueChangeEventArgs(this, data));
        }

        protected virtual void OnModeChanged(NValueChangeData data) { }

        public void ClosePopup()
        {
            if (!IsPopupOpen) return;
            Popup.Close();
            OnPopupClosed();
        }

        protected virtual void OnPopupClosed() { }

        /// <summary>A stack of the calendar and the time selector.</summary>
        protected virtual NWidget CreatePopupContent()
        {
            var panel = new NStackPanel();
            panel.Add(CreateCalendar());
            panel.Add(CreateTimeSelector());
            return panel;
        }

        protected virtual NCalendar CreateCalendar() => new NCalendar { SelectedDate = SelectedDate };

        protected virtual NButton CreateTodayButton()
        {
            var button = new NButton("Today");
            button.Click += args => SelectedDate = DateTime.Today;
            return button;
        }

        protected virtual NWidget CreateMonthAndYearSelector() => new NStackPanel { Direction = ENHVDirection.LeftToRight };

        protected NButtonStrip CreateOkCancelButtonStrip()
        {
            var strip = new NButtonStrip();
            strip.AddOkCancelButtons();
            return strip;
        }

        protected virtual void OnCalendarMouseUp(NMouseButtonEventArgs args) => ClosePopup();

        /// <summary>A holder of a stack with one label and up-down pair each for hours, minutes, seconds and the day half.</summary>
        protected virtual NWidget CreateTimeSelector()
        {
            var panel = new NStackPanel { Direction = ENHVDirection.LeftToRight };
            panel.Add(new NPairBox(new NLabel(), new NContentHolder(new NNumericUpDown(0, 23) { Value = SelectedDate.Hour })));
            panel.Add(new NPairBox(new NLabel(":"), new NContentHolder(new NNumericUpDown(0, 59) { Value = SelectedDate.Minute })));
            panel.Add(new NPairBox(new NLabel(":"), new NContentHolder(new NNumericUpDown(0, 59) { Value = SelectedDate.Second })));
            panel.Add(new NPairBox(new NLabel(), new NContentHolder(new NLabel(SelectedDate.Hour < 12 ? "AM" : "PM"))));
            return new NContentHolder(panel);
        }
    }

    /// <summary>A row of buttons; the predefined ones (OK, Cancel) hold a label each.</summary>
    public class NButtonStrip : NStackPanel
    {
        NStackPanel predefinedButtons;

        public void AddOkCancelButtons()
        {
            predefinedButtons = new NStackPanel { Direction = ENHVDirection.LeftToRight };
            predefinedButtons.Add(new NButton("OK") { WindowResult = ENWindowResult.OK });
            predefinedButtons.Add(new NButton("Cancel") { WindowResult = ENWindowResult.Cancel });
            Add(predefinedButtons);
        }

        public NStackPanel GetPredefinedButtonsStack() => predefinedButtons;
    }

    public class NSliderAxis : NWidget
    {
        public static readonly NSchema NSliderAxisSchema = NSchema.Create(typeof(NSliderAxis), NWidgetSchema);
    }

    /// <summary>A draggable part (of sliders and scroll bars) showing a symbol.</summary>
    public class NThumb : NWidget
    {
        public static readonly NSchema NThumbSchema = NSchema.Create(typeof(NThumb), NWidgetSchema);
        public static readonly NProperty SymbolProperty = NThumbSchema.AddSlot("Symbol", typeof(NSymbol), null);

    }

    public class NSliderThumbBase : NThumb
    {
        public static readonly NSchema NSliderThumbBaseSchema = NSchema.Create(typeof(NSliderThumbBase), NThumbSchema);
    }

    public class NRangeSliderThumb : NSliderThumbBase
    {
        public static readonly NSchema NRangeSliderThumbSchema = NSchema.Create(typeof(NRangeSliderThumb), NSliderThumbBaseSchema);
    }

    public class NScrollBarThumb : NThumb
    {
        public static readonly NSchema NScrollBarThumbSchema = NSchema.Create(typeof(NScrollBarThumb), NThumbSchema);
    }

    public class NRangeScrollBarThumb : NThumb
    {
        public static readonly NSchema NRangeScrollBarThumbSchema = NSchema.Create(typeof(NRangeScrollBarThumb), NThumbSchema);
    }

    public class NScrollBarShaftButton : NButtonBase
    {
        public static readonly NSchema NScrollBarShaftButtonSchema = NSchema.Create(typeof(NScrollBarShaftButton), NButtonBaseSchema);
    }

    public class NScrollBarArrowButton : NButtonBase
    {
        public static readonly NSchema NScrollBarArrowButtonSchema = NSchema.Create(typeof(NScrollBarArrowButton), NButtonBaseSchema);
    }

    public class NSliderThumb : NSliderThumbBase
    {
    }

    public class NSlider : NWidget
    {
        public static readonly NSchema NSliderSchema = NSchema.Create(typeof(NSlider), NWidgetSchema);
        public static readonly NProperty ValueProperty = NSliderSchema.AddSlot("Value", typeof(double), 0.0);

        static NSlider()
        {
            ValueProperty.Changed = (node, data) => ((NSlider)node).ValueChanged?.Invoke(new NValueChangeEventArgs(node, data));
        }

        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, Math.Min(Math.Max(value, Minimum), Maximum)); }
        public double Minimum { get; set; }
        public double Maximum { get; set; } = 100;
        public ENHVOrientation Orientation { get; set; }
        public NSliderAxis Axis { get; } = new NSliderAxis();
        public NSliderThumb Thumb { get; } = new NSliderThumb();
        public ENTicksPlacement TicksPlacement { get; set; }

        /// <summary>The step values are rounded to (0: no snapping).</summary>
        public double SnapStep { get; private set; }

        /// <summary>
        /// This stub only records the step in SnapStep. Value is never rounded to it, so setting
        /// Value keeps whatever number lies between Minimum and Maximum.
        /// </summary>
        public void SnapValue(double step) => SnapStep = step;

        public event Function<NValueChangeEventArgs> ValueChanged;
    }

    /// <summary>A slider with a range between a begin and an end thumb.</summary>
    public class NRangeSlider : NSlider
    {
        public static readonly NSchema NRangeSliderSchema = NSchema.Create(typeof(NRangeSlider), NSliderSchema);

        public NRangeSliderThumb BeginThumb { get; } = new NRangeSliderThumb();
        public NRangeSliderThumb EndThumb { get; } = new NRangeSliderThumb();
        public double BeginValue { get; set; }
        public double EndValue { get; set; }
    }

    public class NProgressBar : NWidget
    {
        public static readonly NSchema NProgressBarSchema = NSchema.Create(typeof(NProgressBar), NWidgetSchema);
        public static readonly NProperty ValueProperty = NProgressBarSchema.AddSlot("Value", typeof(double), 0.0);
        public static readonly NProperty StyleProperty = NProgressBarSchema.AddSlot("Style", typeof(ENProgressBarStyle), ENProgressBarStyle.Bar);

        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public double Minimum { get; set; }
        public double Maximum { get; set; } = 100;
        public ENProgressBarLabelStyle LabelStyle { get; set; }
        public NProgressBarCompletedPart CompletedPart { get; } = new NProgressBarCompletedPart();
    }

    public class NSplitterPane : NContentHolder
    {
        public static readonly NSchema NSplitterPaneSchema = NSchema.Create(typeof(NSplitterPane), NContentHolderSchema);
    }

    public class NSplitterThumb : NWidget
    {
        public static readonly NSchema NSplitterThumbSchema = NSchema.Create(typeof(NSplitterThumb), NWidgetSchema);
    }

    /// <summary>Two panes separated by a thumb.</summary>
    public class NSplitter : NWidget
    {
        public static readonly NSchema NSplitterSchema = NSchema.Create(typeof(NSplitter), NWidgetSchema);

        public NSplitter()
        {
            Pane1 = new NSplitterPane();
            Pane2 = new NSplitterPane();
            Thumb = new NSplitterThumb();
            AppendChild(Pane1);
            AppendChild(Thumb);
            AppendChild(Pane2);
        }

        public NSplitterPane Pane1 { get; }
        public NSplitterPane Pane2 { get; }
        public NSplitterThumb Thumb { get; }
        public ENHVOrientation Orientation { get; set; } = ENHVOrientation.Horizontal;
        public ENSplitterSplitMode SplitMode { get; set; }
        public double SplitFactor { get; set; }
    }

    public class NTransformContentVisual : NWidget
    {
        public static readonly NSchema NTransformContentVisualSchema = NSchema.Create(typeof(NTransformContentVisual), NWidgetSchema);
    }

    public class NInnerAdorners : NWidget
    {
        public static readonly NSchema NInnerAdornersSchema = NSchema.Create(typeof(NInnerAdorners), NWidgetSchema);
        public static readonly NProperty WindowBackgroundFillProperty = NInnerAdornersSchema.AddSlot("WindowBackgroundFill", typeof(NFill), null);
    }

    public class NProgressBarCompletedPart : NWidget
    {
        public static readonly NSchema NProgressBarCompletedPartSchema = NSchema.Create(typeof(NProgressBarCompletedPart), NWidgetSchema);
    }

    public class NAccordion : NStackPanel
    {
        public static readonly NSchema NAccordionSchema = NSchema.Create(typeof(NAccordion), NStackPanelSchema);
    }

    public class NTooltipWindow : NWidget
    {
        public static readonly NSchema NTooltipWindowSchema = NSchema.Create(typeof(NTooltipWindow), NWidgetSchema);
    }

    public class NCalendarPicker : NWidget
    {
        public static readonly NSchema NCalendarPickerSchema = NSchema.Create(typeof(NCalendarPicker), NWidgetSchema);
    }

    public class NTablePickerCell : NContentHolder
    {
        public static readonly NSchema NTablePickerCellSchema = NSchema.Create(typeof(NTablePickerCell), NContentHolderSchema);
    }

    public class NCalendarPickerCell : NTablePickerCell
    {
        public static readonly NSchema NCalendarPickerCellSchema = NSchema.Create(typeof(NCalendarPickerCell), NTablePickerCellSchema);
    }

    public class NDayOfWeekHeader : NLabel
    {
        public static readonly NSchema NDayOfWeekHeaderSchema = NSchema.Create(typeof(NDayOfWeekHeader), NLabelSchema);
    }

    public class NNumericUpDownTextBox : NTextBox
    {
        public static readonly NSchema NNumericUpDownTextBoxSchema = NSchema.Create(typeof(NNumericUpDownTextBox), NTextBoxSchema);
    }

    /// <summary>Holds a content shown rotated by an angle.</summary>
    public class NTransformContent : NContentHolder
    {
        public static readonly NSchema NTransformContentSchema = NSchema.Create(typeof(NTransformContent), NContentHolderSchema);
        public static readonly NProperty AngleProperty = NTransformContentSchema.AddSlot("Angle", typeof(NAngle), NAngle.Zero);

        public NTransformContent(object content) : base(content) { }

        public NAngle Angle { get => (NAngle)GetValue(AngleProperty); set => SetValue(AngleProperty, value); }
    }

    public class NMenuItem : NContentHolder
    {
        public static readonly NSchema NMenuItemSchema = NSchema.Create(typeof(NMenuItem), NContentHolderSchema);

        public NMenuItem(object content) : base(content) { }

        public NMenuItem(NWidget image, object text) : base(new NPairBox(image, text)) { }

        public NWidget Header { get => Content; set => Content = value; }

        /// <summary>The items of its sub menu.</summary>
        public NMenuItemCollection Items { get; } = new NMenuItemCollection();

        /// <summary>
        /// Nothing in this stub raises Click, so handlers added here are never called; in the
        /// library, clicking the menu item raises it.
        /// </summary>
        public event Function<NEventArgs> Click;

    }

    public class NCheckableMenuItem : NMenuItem
    {
        public static readonly NSchema NCheckableMenuItemSchema = NSchema.Create(typeof(NCheckableMenuItem), NMenuItemSchema);
        public static readonly NProperty CheckedProperty = NCheckableMenuItemSchema.AddSlot("Checked", typeof(bool), false);

        static NCheckableMenuItem()
        {
            CheckedProperty.Changed = (node, data) => ((NCheckableMenuItem)node).CheckedChanged?.Invoke(new NValueChangeEventArgs(node, data));
        }

        public NCheckableMenuItem(object content) : base(content) { }

        public bool Checked { get => (bool)GetValue(CheckedProperty); set => SetValue(CheckedProperty, value); }

        public NSymbol CheckedSymbol { get; set; } = new NSymbol();

        public event Function<NValueChangeEventArgs> CheckedChanged;
    }

    public class NMenuSeparator : NWidget
    {
    }

    public class NMenuItemCollection : NNodeCollection<NWidget>
    {
    }

    public class NMenu : NWidget
    {
        public static readonly NSchema NMenuSchema = NSchema.Create(typeof(NMenu), NWidgetSchema);

        NMenuItemCollection items;

        public NMenu()
        {
            Items = new NMenuItemCollection();
        }

        public NMenuItemCollection Items
        {
            get => items;
            set { ReplaceChild(items, value); items = value; }
        }
    }

    public class NRibbonButton : NButton
    {
    }

    public class NExpandableSectionHeader : NContentHolder
    {
        public static readonly NSchema NExpandableSectionHeaderSchema = NSchema.Create(typeof(NExpandableSectionHeader), NContentHolderSchema);

        public NSymbolBox SymbolBox { get; } = new NSymbolBox();
    }

    /// <summary>A header above a content widget that is shown only while the section is expanded.</summary>
    public class NExpandableSection : NWidget
    {
        public static readonly NSchema NExpandableSectionSchema = NSchema.Create(typeof(NExpandableSection), NWidgetSchema);
        public static readonly NProperty ExpandedProperty = NExpandableSectionSchema.AddSlot("Expanded", typeof(bool), false);

        NWidget content;

        static NExpandableSection()
        {
            ExpandedProperty.Changed = (node, data) => ((NExpandableSection)node).UpdateContent();
        }

        public NExpandableSection()
        {
            AppendChild(Header);
        }

        public NExpandableSectionHeader Header { get; } = new NExpandableSectionHeader();

        public NWidget Content
        {
            get => content;
            set
            {
                ReplaceChild(content, value);
                content = value;
                UpdateContent();
            }
        }

        public bool Expanded { get => (bool)GetValue(ExpandedProperty); set => SetValue(ExpandedProperty, value); }

        void UpdateContent()
        {
            if (content != null) content.Visibility = Expanded ? ENVisibility.Visible : ENVisibility.Collapsed;
        }
    }
}
