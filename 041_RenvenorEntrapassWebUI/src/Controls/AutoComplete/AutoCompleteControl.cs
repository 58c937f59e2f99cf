using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using Nevron.Nov.UI;
using Nevron.Nov.DataStructures;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Operation;
using Renvenor.Entrapass.Web.UI.Resources;
using Nevron.Nov;

namespace Renvenor.Entrapass.Web.UI.Controls.AutoComplete
{
    /// <summary>
    /// A Front End auto complete control,intalized with desire data.
    /// </summary>
    public class AutoCompleteControl : ControlBase
    {
        /// <summary>
        /// Used until a layout is passed in; the AutoCompleteLayout setter falls back to a new
        /// default when given null, so this is never null.
        /// </summary>
        NWidgetFactory<AutoCompleteSuggestionsModel> autoCompleteLayout = new AutoCompleteDefaultLayout();
        private INIterable<AutoCompleteSuggestionsModel> autoSuggestionList;
        private IEnumerable<AutoCompleteSuggestionsModel> dataSource;
        private string hint;
        private Timer searchBoxTimer;
        private NStackPanel autocompleteBoxComponantPanel;
        private NAutoCompleteBox autoCompleteBox;
        public NImageBox searchIcon;

        /// <summary>
        /// Initializes a new instance of the AutoCompleteControl class.
        /// </summary>
        private AutoCompleteControl() 
        {
            InitializeComponent();
            // The interval is read once here, before any caller can set AutoSearchDelay, so it is
            // always the 1000 ms default.
            searchBoxTimer = new Timer { Interval = this.AutoSearchDelay };// number of milliseconds to wait before checking the search text
            searchBoxTimer.Elapsed += this.AutoSearchTimer_Elapsed;
            autoCompleteBox.MouseEnter += AutoCompleteBox_MouseEnter;
            // The tooltip is always attached; the mouse-enter handler decides per hover whether it
            // shows by switching ShowDuration.
            autoCompleteBox.Tooltip = new CTooltip
            {
                ContentType = ENTooltipContentType.Custom,
                ShowDuration = -1,
                NextShowDelay = 0,
                Position = ENTooltipPosition.Bottom,
                ShowOnDisabled = true
            };
        }

        private void AutoCompleteBox_MouseEnter(NMouseOverChangeEventArgs arg)
        {
            // Shows the full text only when it is wider than the box and so is cut off; otherwise
            // a zero duration hides the tooltip.
            if (autoCompleteBox.DesiredWidth > autoCompleteBox.Width)
            {
                ((CTooltip)autoCompleteBox.Tooltip).SetContent(autoCompleteBox.Text);
                ((NTooltip)autoCompleteBox.Tooltip).ShowDuration = -1;
            }
            else
            {
                ((NTooltip)autoCompleteBox.Tooltip).ShowDuration = 0;
            }
        }

        /// <summary>
        /// Initializes a new instance of the AutoCompleteControl class with given DataSource
        /// </summary>
        /// <param name="autoCompleteExample">DataSource with List of items to display</param>
        /// <param name="autoCompleteLayout"></param>
        /// <param name="hint">Hint to display for autocomplete control</param>
        public AutoCompleteControl(IEnumerable<AutoCompleteSuggestionsModel> autoCompleteExample, NWidgetFactory<AutoCompleteSuggestionsModel> autoCompleteLayout, string hint = null)
            : this()
        {
            // Layout is set before DataSource because the DataSource setter rebuilds the
            // suggestions with the current layout.
            AutoCompleteLayout = autoCompleteLayout;
            DataSource = autoCompleteExample;
            // Hint must come after InitializeComponent, since the setter reaches into the box's
            // children.
            Hint = hint;
        }

        /// <summary>
        /// Raised when the search text should be applied as a filter
        /// </summary>
        public event EventHandler<AutoCompleteEventArgs> FilterChanged;

        /// <summary>
        /// A Hint string for the textbox.
        /// </summary>
        public string Hint
        {
            get => hint;
            set
            {
                hint = value;
                // Relies on child 1 of the box being the pair box whose first child is the text
                // box placed there by InitializeComponent; a different child makes this null and
                // the next line throws.
                var panel = this.autoCompleteBox.GetChildAt(1).GetChildAt(0) as NTextBox;
                panel.Hint = value;
            }
        }

        /// <summary>
        /// String search by autoCompleteBox.
        /// </summary>
        public string SearchText
        {
            get { return autoCompleteBox.Text; }
            set { autoCompleteBox.Text = value; }
        }

        /// <summary>
        /// Gets the NAutoCompleteBox
        /// </summary>
        public NAutoCompleteBox TextBox => autoCompleteBox;

        /// <summary>
        /// Gets and sets the data source.
        /// </summary>
        private IEnumerable<AutoCompleteSuggestionsModel> DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                // Every assignment rebuilds the suggestion list, including assigning null, which
                // gives an empty list.
                RefreshAutoCompleteBox();
            }
        }

        /// <summary>
        /// Get the Autcomplete Layout Widget.
        /// </summary>
        private NWidgetFactory<AutoCompleteSuggestionsModel> AutoCompleteLayout
        {
            get { return this.autoCompleteLayout; }
            set { this.autoCompleteLayout = value ?? new AutoCompleteDefaultLayout(); }
        }

        /// <summary>
        /// Gets or sets whether the control is enabled
        /// </summary>
        public bool Enabled
        {
            get { return this.autocompleteBoxComponantPanel.Enabled; }
            set { this.autocompleteBoxComponantPanel.Enabled = value; }
        }

        /// <summary>
        /// TimeDelay to wait if Search Option is set to Delayed
        /// </summary>
        public int AutoSearchDelay { get; set; } = 1000;

        /// <summary>
        /// Gets and sets the AutoSearchOption.
        /// </summary>
        public AutoSearchOption AutoSearchType { get; set; } = AutoSearchOption.Disabled;

        /// <summary>
        /// Gets the widget holding the auto complete box and the search icon.
        /// </summary>
        /// <returns>NStackPanel autocompleteBoxComponantPanel</returns>
        public override NWidget GetWidget()
        {
            return autocompleteBoxComponantPanel;
        }

        /// <summary>
        /// Updates the autocomplete suggestionlist using the given dataSource.
        /// </summary>
        /// <code> autoCompleteControl.RefreshAutoCompleteBox(); </code>
        public void RefreshAutoCompleteBox()
        {
            // LoadSuggestionList reads the dataSource field rather than its argument, so the
            // result is the same either way.
            this.autoSuggestionList = LoadSuggestionList(DataSource);
            this.autoCompleteBox.InitAutoComplete(this.autoSuggestionList, AutoCompleteLayout);
        }

        /// <summary>
        /// Invoked when the mouse is down on the given searchIcon.
        /// </summary>
        /// <param name="arg"></param>
        private void SearchIcon_MouseDown(NMouseButtonEventArgs arg)
        {
            // An empty box does not raise a search from the icon, unlike Enter, which reports even
            // empty text.
            if (searchIcon.Enabled && autoCompleteBox.Text != string.Empty)
            {
                // invoke the event for searching
                OnAutoSearchComplete(new AutoCompleteEventArgs(autoCompleteBox.Text));
            }
        }

        /// <summary>
        /// Function called when a key is up and the key is Enter.
        /// </summary>
        /// <param name="arg">NKeyEventArgs</param>
        private void AutoCompleteBox_KeyUp(NKeyEventArgs arg)
        {
            // With searching Disabled, every key release reports the text at once, so each typed
            // character raises FilterChanged.
            if (arg.Key.Code == ENKeyCode.Enter || this.AutoSearchType == AutoSearchOption.Disabled)
            {
                // if this is called stop the timer since we do not need to wait anymore
                searchBoxTimer.Stop();
                // invoke the event for searching
                OnAutoSearchComplete(new AutoCompleteEventArgs(autoCompleteBox.Text));
            }
        }

        /// <summary>
        /// timer function called when all process on typing has been done.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">ElapsedEventArgs</param>
        private void AutoSearchTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopped first so that one elapsed tick gives one search and not a repeat every
            // interval.
            this.searchBoxTimer.Stop();

            // invoke the event for searching
            OnAutoSearchComplete(new AutoCompleteEventArgs(autoCompleteBox.Text));
        }

        /// <summary>
        /// Event handling mouse up in auto complete box to trigger serching/filtering.
        /// </summary>
        /// <param name="arg">NEventArgs</param>
        private void AutoCompleteBox_MouseUp(NEventArgs arg)
        {
            if (autoCompleteBox.Text != null && autoCompleteBox.Text != "")
            {
                OnAutoSearchComplete(new AutoCompleteEventArgs(autoCompleteBox.Text));
            }
        }

        /// <summary>
        /// Triggers the FilterChanged local event
        /// </summary>
        /// <param name="arg"></param>
        private void OnAutoSearchComplete(AutoCompleteEventArgs arg)
        {
            // Is anyone listening for this event?
            if (FilterChanged != null)
            {
                // Called synchronously; the handlers run before the key, mouse or timer handler
                // that raised it returns.
                FilterChanged(this, arg);
            }
        }

        /// <summary>
        /// Function called when the text in search box has been changed.
        /// </summary>
        /// <param name="arg">NValueChangeEventArgs</param>
        private async void AutoCompleteBox_TextChanged(NValueChangeEventArgs arg)
        {
            // The text is captured before the wait so that only a value unchanged for the whole
            // delay is reported.
            string currentVal = autoCompleteBox.Text;

            if (this.AutoSearchType == AutoSearchOption.Delayed)
            {
                // The wait is fixed at 1000 ms and does not follow AutoSearchDelay.
                await Task.Delay(1000);
                // Example: typing "ab" then clearing within the second reports nothing for "ab",
                // and the clear alone reports the empty reset.
                if (!string.IsNullOrWhiteSpace(autoCompleteBox.Text))
                {
                    if (autoCompleteBox.Text == currentVal)
                    {
                        OnAutoSearchComplete(new AutoCompleteEventArgs(autoCompleteBox.Text));
                    }
                }
                else if (string.IsNullOrEmpty(currentVal))//empty string. event for resetting.
                {
                    OnAutoSearchComplete(new AutoCompleteEventArgs(string.Empty));
                }
            }
        }

        /// <summary>
        /// release timer resources
        /// </summary>
        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            this.searchBoxTimer.Dispose();
        }

        /// <summary>
        /// Loads the suggestion list with the dataSource.
        /// </summary>
        /// <param name="autoCompleteObject"></param>
        INIterable<AutoCompleteSuggestionsModel> LoadSuggestionList(IEnumerable<AutoCompleteSuggestionsModel> autoCompleteObject)
        {
            // A null source gives an empty list, so the box never receives null.
            return this.dataSource?.ToINIterable() ?? Enumerable.Empty<AutoCompleteSuggestionsModel>().ToINIterable();
        }

        private NStackPanel InitializeComponent()
        {
            this.autocompleteBoxComponantPanel = new NStackPanel
            {
                UserClass = "AutoCompleteContainer",
                Direction = ENHVDirection.LeftToRight,
                FillMode = ENStackFillMode.Last,
                FitMode = ENStackFitMode.Last,
                UniformHeights = ENUniformSize.None,
            };

            // Setting up the auto complete box
            this.autoCompleteBox = new NAutoCompleteBox
            {
                VerticalPlacement = ENVerticalPlacement.Center,
            };
            var textBox = new CTextBox
            {
                MaxLength = 100
            };
            ((NPairBox)this.autoCompleteBox.GetChildAt(1)).Box1 = textBox;
            autoCompleteBox.FocusIn += AutoCompleteBox_FocusIn;
            autoCompleteBox.FocusOut += AutoCompleteBox_FocusOut;

            this.searchIcon = new NImageBox(CResources.Image_Various_search_normal_small_png)
            {
                PreferredSize = new NSize(15, 15)
            };
            this.searchIcon.MouseDown += new global::Nevron.Nov.Function<global::Nevron.Nov.UI.NMouseButtonEventArgs>(this.SearchIcon_MouseDown);
            this.autoCompleteBox.TextChanged += new global::Nevron.Nov.Function<global::Nevron.Nov.Dom.NValueChangeEventArgs>(this.AutoCompleteBox_TextChanged);
            this.autoCompleteBox.KeyUp += new global::Nevron.Nov.Function<global::Nevron.Nov.UI.NKeyEventArgs>(this.AutoCompleteBox_KeyUp);
            this.autocompleteBoxComponantPanel.Add(this.autoCompleteBox);
            this.autocompleteBoxComponantPanel.Add(this.searchIcon);
            return this.autocompleteBoxComponantPanel;
        }

        private void AutoCompleteBox_FocusOut(NFocusChangeEventArgs arg)
        {
            autocompleteBoxComponantPanel.RemoveUserClass(CommonUserClasses.Active);
        }

        private void AutoCompleteBox_FocusIn(NFocusChangeEventArgs arg)
        {
            // The Active user class is only a style marker for focus and is removed again on focus
            // out.
            autocompleteBoxComponantPanel.AddUserClass(CommonUserClasses.Active, false);
        }
    }
}
