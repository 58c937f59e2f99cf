/*
 * Builds a demo view in a stack panel inside scroll content: three date-time boxes, a collapsible
 * settings section, a dynamic checkbox group, and an import button that drives a progress bar. The
 * checkbox group keeps two sequences in step. One is the panel's children, where indices 0–4 are
 * the four buttons and "Check All". The other is the master box's Related list, which holds the
 * dependent boxes. The add, remove, replace and clear handlers each edit both, so dependent box n
 * sits at panel index 5+n.
 */
using Nevron.Nov.UI;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Renvenor.Entrapass.Web.UI.Controls.ProgressBar;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Controls;
using Nevron.Nov.Dom;
using System.Threading.Tasks;
using Renvenor.Entrapass.Web.UI.Controls.ExpandCollapse;

namespace Renvenor.Entrapass.Web.UI
{
    public class ComponentView : ViewBase
    {
        //Private members
        private NScrollContent scrollContent;
        private NStackPanel mainPanel;
        private CDateTimeBox dateTimeBox1;
        private CDateTimeBox dateTimeBox2;
        private CDateTimeBox dateTimeBox3;
        ProgressBarControl progressBarControl;
        private NStackPanel checkBoxPanel;
        private CCheckbox checkbox;
        private NButton startButton;
        /// <summary>
        /// Label counter starts at 2 because "Check 1" and "Check 2" already exist, so the first
        /// added box is "Check 3". It is incremented by add and replace and never lowered, so
        /// labels are not reused after a removal.
        /// </summary>
        private int checkCount = 2;

        /// <summary>
        /// Constructor
        /// </summary>
        public ComponentView()
            : base("ComponentView")
        {
            InitializeComponent();
        }

        /// <summary>
        /// Return the content widget of this view
        /// </summary>
        /// <returns>The widget.</returns>
        protected override NWidget GetContentWidget()
        {
            return scrollContent;
        }

        /// <summary>
        /// Async void handler: each await returns control to the UI, so the bar redraws between
        /// steps. For the 0..100 range the loop runs 101 times at 200 ms each, about 20 seconds.
        /// </summary>
        private async void Start_Click(NEventArgs arg)
        {
            // The bound is inclusive, so the end value itself is drawn and the loop exits with the
            // current value one past the end.
            while (progressBarControl.ProgressCurrentValue <= progressBarControl.ProgressEndValue)
            {
                progressBarControl.ProgressBarProgression(progressBarControl.ProgressCurrentValue);
                progressBarControl.ProgressCurrentValue += 1;
                // Apply delay 200 ms
                await Task.Delay(200);
            }

            // The title changes only when the control reports completion after the loop.
            if(progressBarControl.IsProgressCompleted)
            {
                progressBarControl.Title = SR.ProgressCompleted;
            }
        }

     
        /// <summary>
        /// Initialize the widgets
        /// </summary>
        private void InitializeComponent()
        {

            scrollContent = new CScrollContent();
            mainPanel = new NStackPanel()
            {
                VerticalSpacing = 20
            };
            mainPanel.Padding = new NMargins(20);
            dateTimeBox1 = new CDateTimeBox() { HasMinutes = false, HasTodayButton = false, HorizontalPlacement = ENHorizontalPlacement.Left };
            dateTimeBox2 = new CDateTimeBox() { HasMinutes = true, HasTodayButton = false, HorizontalPlacement = ENHorizontalPlacement.Left };
            dateTimeBox3 = new CDateTimeBox() { HasSeconds = true, HasTodayButton = false, HorizontalPlacement = ENHorizontalPlacement.Left };
            progressBarControl = this.CreateControl<ProgressBarControl>(delegate() { return new ProgressBarControl(0, 100); });
            progressBarControl.Title = SR.ImportProgressMessage;
            startButton = new NButton(SR.Import)
            {
                HorizontalPlacement = ENHorizontalPlacement.Left
            };
            startButton.Click += Start_Click;
            mainPanel.Add(dateTimeBox1);
            mainPanel.Add(dateTimeBox2);
            mainPanel.Add(dateTimeBox3);
            mainPanel.Add(CreateExpandCollapseControl());
            mainPanel.Add(CreateCheckBoxGroup());
            mainPanel.Add(startButton);
            mainPanel.Add(progressBarControl);
            scrollContent.Content = mainPanel;
        }

        /// <summary>
        /// Child order is fixed here: the handlers depend on the four buttons and "Check All"
        /// occupying indices 0–4 of checkBoxPanel.
        /// </summary>
        private NWidget CreateCheckBoxGroup()
        {
            checkBoxPanel = new NStackPanel();
            NButton buttonAdd = new NButton("Add CheckBox") { HorizontalPlacement = ENHorizontalPlacement.Left };
            buttonAdd.Click += ButtonAdd_Click;
            NButton buttonRemove = new NButton("Remove CheckBox") { HorizontalPlacement = ENHorizontalPlacement.Left };
            buttonRemove.Click += ButtonRemove_Click;
            NButton buttonReplace = new NButton("Replace CheckBox") { HorizontalPlacement = ENHorizontalPlacement.Left };
            buttonReplace.Click += ButtonReplace_Click;
            NButton buttonClear = new NButton("Clear CheckBox") { HorizontalPlacement = ENHorizontalPlacement.Left };
            buttonClear.Click += ButtonClear_Click;
            checkbox = new CCheckbox("Check All") { HorizontalPlacement = ENHorizontalPlacement.Left, Margins = new NMargins(0, 10, 0, 0) };
            NCheckBox checkbox1 = new NCheckBox("Check 1") { HorizontalPlacement = ENHorizontalPlacement.Left, Margins = new NMargins(20, 0, 0, 0) };
            NCheckBox checkbox2 = new NCheckBox("Check 2") { HorizontalPlacement = ENHorizontalPlacement.Left, Margins = new NMargins(20, 0, 0, 0) };
            // The initial dependent boxes enter Related in the same order they are added to the
            // panel below.
            checkbox.Related.Add(checkbox1);
            checkbox.Related.Add(checkbox2);

            checkBoxPanel.Add(buttonAdd);
            checkBoxPanel.Add(buttonRemove);
            checkBoxPanel.Add(buttonReplace);
            checkBoxPanel.Add(buttonClear);
            checkBoxPanel.Add(checkbox);
            checkBoxPanel.Add(checkbox1);
            checkBoxPanel.Add(checkbox2);

            return checkBoxPanel;
        }

        private void ButtonClear_Click(NEventArgs arg)
        {
            // More than five children means at least one dependent box exists.
            if (this.checkBoxPanel.Count > 5)
            {
                this.checkbox.Related.Clear();
                // i is fixed before the loop to the number of dependent boxes. Removing index 5
                // repeatedly shifts the next box down. For example, Count 8 gives three removals
                // and leaves the five fixed children.
                for (int i = this.checkBoxPanel.Count - 5, count = 0; count < i; count++)
                {
                    this.checkBoxPanel.RemoveAt(5);
                }
            }
        }

        private void ButtonReplace_Click(NEventArgs arg)
        {
            if (this.checkBoxPanel.Count > 5)
            {
                // The cast exposes an indexer so the first related entry can be overwritten in
                // place.
                var relatedHolder = (System.Collections.Generic.IList<NCheckBox>)this.checkbox.Related;
                checkCount++;
                var newItem = new NCheckBox("Check " + checkCount.ToString()) { HorizontalPlacement = ENHorizontalPlacement.Left, Margins = new NMargins(20, 0, 0, 0) };
                // Related[0] and panel child 5 both hold the first dependent box, so replacing
                // them together keeps the two sequences aligned.
                relatedHolder[0] = newItem;
                this.checkBoxPanel.SetChildAt(5, newItem);
            }
        }

        private void ButtonRemove_Click(NEventArgs arg)
        {
            if (this.checkBoxPanel.Count > 5)
            {
                // The same instance is taken from Related before it leaves the panel; the cast
                // expects index 5 to hold a checkbox.
                this.checkbox.Related.Remove((NCheckBox)this.checkBoxPanel.GetChildAt(5));
                this.checkBoxPanel.RemoveAt(5);
            }
        }

        private void ButtonAdd_Click(NEventArgs arg)
        {
            checkCount++;
            var newItem = new NCheckBox("Check " + checkCount.ToString()) { HorizontalPlacement = ENHorizontalPlacement.Left, Margins = new NMargins(20, 0, 0, 0) };

            // Appending to the end of both keeps Related order matching panel order.
            this.checkbox.Related.Add(newItem);
            this.checkBoxPanel.Add(newItem);
        }

        /// <summary>
        /// Builds two rows, one checkbox and then two side by side, and wraps the stack in a
        /// collapsible control titled "Collapsible content".
        /// </summary>
        private ExpandCollapseControl CreateExpandCollapseControl()
        {
            NStackPanel collapsableStack = new NStackPanel() 
            { 
                Direction = ENHVDirection.TopToBottom, 
                VerticalSpacing = 10
            };
            NStackPanel firstRow = new NStackPanel() { Direction = ENHVDirection.LeftToRight };
            firstRow.Add(new NCheckBox("Enable usage restriction"));
            NStackPanel secondRow = new NStackPanel() { Direction = ENHVDirection.LeftToRight, HorizontalSpacing = 28, FitMode = ENStackFitMode.Equal };
            secondRow.Add(new NCheckBox("Count auto"));
            secondRow.Add(new NCheckBox("Reset to zero"));
            collapsableStack.Add(firstRow);
            collapsableStack.Add(secondRow);
            return new ExpandCollapseControl("Collapsible content", collapsableStack.DeepClone(), false);
        }
    }
}
