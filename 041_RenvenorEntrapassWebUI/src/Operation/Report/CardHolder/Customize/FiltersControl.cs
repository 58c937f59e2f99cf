/*
 * Builds the customize-filters section of the cardholder report as a tree of stack panels and
 * keeps its twelve checkboxes in sync with the shared view model through two-way bindings. The
 * constructor must run the layout step before the binding step, because the bindings take the
 * checkbox fields that the layout step assigns. The card state, cardholder state and feature
 * groups sit beside a group filter control, and a field filter control sits under them. Both
 * filter controls get the same view model instance as the checkboxes. Their data is loaded only
 * when LoadData is called.
 */
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.CardHolder.Customize
{
    public class FiltersControl : ControlBase
    {
        /// <summary>
        /// Shared with the group and field filter controls and the target of every checkbox
        /// binding, so a checkbox tick and those controls work on the same model.
        /// </summary>
        private readonly CardHolderReportViewModel viewModel;

        private NStackPanel contentStackPanel;
        private NStackPanel checkboxesAndGroupsStackPanel;
        private NStackPanel leftPanel;
        private NStackPanel rightContentStackPanel;

        private CommonControls.GroupFilterControl groupFilterControl;
        private CommonControls.FieldFilterControl fieldFilterControl;
        private NLabel byCardStateLabel;
        private NLabel byCardHolderStateLabel;
        private NLabel byFeatureLabel;

        private NStackPanel cardStateStackPanel;
        private NCheckBox cardStateValidCheckBox;
        private NCheckBox LostStolenChecBox;
        private NCheckBox cardStateExpiredCheckBox;

        private NStackPanel cardHolderStateStackPanel;
        private NCheckBox pendingCheckBox;
        private NCheckBox cardHolderStateValidCheckBox;
        private NCheckBox cardHolderStateExpiredCheckBox;
        private NCheckBox invalidCheckBox;

        private NStackPanel byFeatureStackPanel;
        private NCheckBox commentCheckBox;
        private NCheckBox traceCheckBox;
        private NCheckBox deleteWhenExpiredCheckBox;
        private NCheckBox waitForKeypadCheckBox;
        private NCheckBox pinCheckBox;
        
        private NStackPanel cardStatePanel;
        private NStackPanel cardholderStatePanel;
        private NStackPanel featurePanel;

        /// <summary>
        /// The call order matters here. InitializeBindings reads the checkbox fields, which stay
        /// null until InitializeControl has created them.
        /// </summary>
        public FiltersControl(CardHolderReportViewModel viewModel)
        {
            this.viewModel = viewModel;
            InitializeControl();
            InitializeBindings();
        }

        /// <summary>
        /// Returns the root panel built in InitializeControl. It holds the heading panel first and
        /// then the filter panels.
        /// </summary>
        public override NWidget GetWidget()
        {
            return contentStackPanel;
        }

        /// <summary>
        /// Passes the load to the two child filter controls. The checkbox groups need no loading
        /// because their state comes from the view model bindings.
        /// </summary>
        internal void LoadData()
        {
            groupFilterControl.LoadData();
            fieldFilterControl.LoadData();
        }

        /// <summary>
        /// Links each checkbox's Checked value to its own view model property in both directions. A
        /// user tick updates the model, and a model change updates the box.
        /// </summary>
        private void InitializeBindings()
        {
            // The card state and cardholder state groups both have a Valid and an Expired box.
            // They bind to separate properties, so ticking Valid under card state does not change
            // cardholder Valid.
            this.Binding(viewModel, v => v.CardStateValidFilter).On(cardStateValidCheckBox, c => c.Checked).TwoWay();
            this.Binding(viewModel, v => v.CardStateLostStolenFilter).On(LostStolenChecBox, c => c.Checked).TwoWay();
            this.Binding(viewModel, v => v.CardStateExpiredFilter).On(cardStateExpiredCheckBox, c => c.Checked).TwoWay();
            this.Binding(viewModel, v => v.CardHolderStatePendingFilter).On(pendingCheckBox, c => c.Checked).TwoWay();
            this.Binding(viewModel, v => v.CardHolderStateValidFilter).On(cardHolderStateValidCheckBox, c => c.Checked).TwoWay();
            this.Binding(viewModel, v => v.CardHolderStateExpiredFilter).On(cardHolderStateExpiredCheckBox, c => c.Checked).TwoWay();
            this.Binding(viewModel, v => v.CardHolderStateInvalidFilter).On(invalidCheckBox, c => c.Checked).TwoWay();
            this.Binding(viewModel, v => v.CommentFilter).On(commentCheckBox, c => c.Checked).TwoWay();
            this.Binding(viewModel, v => v.TraceFilter).On(traceCheckBox, c => c.Checked).TwoWay();
            this.Binding(viewModel, v => v.DeleteWhenExpiredFilter).On(deleteWhenExpiredCheckBox, c => c.Checked).TwoWay();
            this.Binding(viewModel, v => v.WaitForKeypadFilter).On(waitForKeypadCheckBox, c => c.Checked).TwoWay();
            this.Binding(viewModel, v => v.PinFilter).On(pinCheckBox, c => c.Checked).TwoWay();
        }

        private void InitializeControl()
        {
            // The root panel lays out top to bottom, so the heading panel shows above the panel
            // that holds all the filters.
            contentStackPanel = new NStackPanel()
            {
                Direction = ENHVDirection.TopToBottom,
                UserClass = "QuickReportCustomizeSection",
            };

            leftPanel = new NStackPanel();
            leftPanel.Add(new CH3Label(SR.DefineFilters));
            contentStackPanel.Add(leftPanel);

            // Stacks the three checkbox groups top to bottom and then the group filter control,
            // which is added last at step 157.
            checkboxesAndGroupsStackPanel = new NStackPanel()
            {
                Direction = ENHVDirection.TopToBottom,
                UserClass = "StackPanelMediumMarginsAndLargeHorizontalSpacing",
            };

            // Each group has an outer panel with large spacing, which holds a label and an inner
            // panel with small spacing for the checkboxes. The outer panels are what get added to
            // the stack at steps 150 to 152.
            cardStatePanel = new NStackPanel() { UserClass = "VerticalSpacingLarge" };
            cardStateStackPanel = new NStackPanel() { UserClass = "VerticalSpacingSmall" };

            byCardStateLabel = new CH4Label(SR.ByCardState) { UserClass = "StackPanelMagrinsSmallRight" };
            cardStateValidCheckBox = new NCheckBox(SR.Valid);
            LostStolenChecBox = new NCheckBox(SR.LostStolen);
            cardStateExpiredCheckBox = new NCheckBox(SR.Expired);

            cardStateStackPanel.Add(cardStateValidCheckBox);
            cardStateStackPanel.Add(LostStolenChecBox);
            cardStateStackPanel.Add(cardStateExpiredCheckBox);

            cardStatePanel.Add(byCardStateLabel);
            cardStatePanel.Add(cardStateStackPanel);

            cardHolderStateStackPanel = new NStackPanel() { UserClass = "VerticalSpacingSmall" };

            byCardHolderStateLabel = new CH4Label(SR.ByCardholderState) { UserClass = "StackPanelMagrinsSmallRight" };
            pendingCheckBox = new NCheckBox(SR.Pending);
            cardHolderStateValidCheckBox = new NCheckBox(SR.Valid);
            cardHolderStateExpiredCheckBox = new NCheckBox(SR.Expired);
            invalidCheckBox = new NCheckBox(SR.Invalid);

            cardholderStatePanel = new NStackPanel() { UserClass = "VerticalSpacingLarge" };
            cardHolderStateStackPanel.Add(pendingCheckBox);
            cardHolderStateStackPanel.Add(cardHolderStateValidCheckBox);
            cardHolderStateStackPanel.Add(cardHolderStateExpiredCheckBox);
            cardHolderStateStackPanel.Add(invalidCheckBox);

            cardholderStatePanel.Add(byCardHolderStateLabel);
            cardholderStatePanel.Add(cardHolderStateStackPanel);

            byFeatureStackPanel = new NStackPanel() { UserClass = "VerticalSpacingSmall" };
            byFeatureLabel = new CH4Label(SR.ByFeature) { UserClass = "StackPanelMagrinsSmallRight" };

            commentCheckBox = new NCheckBox(SR.Comment);
            traceCheckBox = new NCheckBox(SR.Trace);
            deleteWhenExpiredCheckBox = new NCheckBox(SR.DeleteWhenExpired);
            waitForKeypadCheckBox = new NCheckBox(SR.WaitKeypad);
            pinCheckBox = new NCheckBox(SR.Pin);

            featurePanel = new NStackPanel() { UserClass = "VerticalSpacingLarge" };
            byFeatureStackPanel.Add(commentCheckBox);
            byFeatureStackPanel.Add(traceCheckBox);
            byFeatureStackPanel.Add(deleteWhenExpiredCheckBox);
            byFeatureStackPanel.Add(waitForKeypadCheckBox);
            byFeatureStackPanel.Add(pinCheckBox);

            featurePanel.Add(byFeatureLabel);
            featurePanel.Add(byFeatureStackPanel);

            checkboxesAndGroupsStackPanel.Add(cardStatePanel);
            checkboxesAndGroupsStackPanel.Add(cardholderStatePanel);
            checkboxesAndGroupsStackPanel.Add(featurePanel);

            // Both filter controls are built with the same view model as this control. The group
            // filter goes into the checkbox stack, and the field filter goes directly into the
            // right-hand panel under that stack.
            groupFilterControl = CreateControl(() => new CommonControls.GroupFilterControl(viewModel));
            fieldFilterControl = CreateControl(() => new CommonControls.FieldFilterControl(viewModel));

            checkboxesAndGroupsStackPanel.Add(groupFilterControl);

            // The right-hand panel puts the checkbox and group stack above the field filter
            // control.
            rightContentStackPanel = new NStackPanel();
            rightContentStackPanel.Add(checkboxesAndGroupsStackPanel);
            rightContentStackPanel.Add(fieldFilterControl);

            contentStackPanel.Add(rightContentStackPanel);
        }
    }
}
