/*
 * Builds the options section of the card holder screen and links its controls to the view model.
 * The section is a top-to-bottom main panel with a header and two left-to-right rows: validation
 * dates beside usage restriction, and PIN parameters beside privileges. InitializeComponents
 * creates the panels and fills each section through its own initializer, then applies theming.
 * InitializeBindings reads widget fields that InitializeComponents assigns, so the components must
 * be built first. The usage section adds its own Changed handler, which shows or hides the
 * maximum-usage row and the counter line.
 */
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Tabs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Nevron.Nov.Graphics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    partial class CardHolder
    {
        public partial class OptionsContent : ControlBase
        {
            #region Initialize

            /// <summary>
            /// Each binding pushes a source property one way onto a widget property. Most sources
            /// are flags on viewModel.Model.LdapMapping, so whether each field is editable follows
            /// that mapping. PinLength and IsSupervisorLevelEnabled come from the view model
            /// itself.
            /// </summary>
            private void InitializeBindings()
            {
                this.Binding(viewModel.Model.LdapMapping, vm => vm.IsStartDateEnabled)
                    .On(StartDateCalendarPicker, w => w.Enabled)
                    .OneWay(true);

                this.Binding(viewModel.Model.LdapMapping, vm => vm.IsEndDateEnabled)
                    .On(EndDateCalendarPicker, w => w.Enabled)
                    .OneWay(true);

                this.Binding(viewModel.Model.LdapMapping, vm => vm.IsDeleteOnExpiredEnabled)
                    .On(DeleteWhenExpiredCheckBox, w => w.Enabled)
                    .OneWay(true);

                this.Binding(viewModel.Model.LdapMapping, vm => vm.IsNipEnabled)
                    .On(PinTextBox, w => w.Enabled)
                    .OneWay(true);

                this.Binding(viewModel.Model.LdapMapping, vm => vm.IsWaitForKeypadEnabled)
                    .On(WaitForKeyboardCheckBox, w => w.Enabled)
                    .OneWay(true);

                // Binds the view model's PinLength to the text box's MaxLength, so the limit of 5
                // given when the box is created in InitializePinParametersPanel is only a starting
                // value.
                this.Binding(viewModel, vm => vm.PinLength)
                    .On(PinTextBox, t => t.MaxLength)
                    .OneWay(true);

                this.Binding(viewModel.Model.LdapMapping, vm => vm.IsUsingCardCountEnabled)
                    .On(EnableUsageRestrictionCheckBox, w => w.Enabled)
                    .OneWay(true);

                this.Binding(viewModel.Model.LdapMapping, vm => vm.IsExtendedDelayEnabled)
                    .On(ExtendedDelayCheckBox, w => w.Enabled)
                    .OneWay(true);

                this.Binding(viewModel.Model.LdapMapping, vm => vm.IsPriviledgeOperationEnabled)
                    .On(PrivilegeOperationCheckBox, w => w.Enabled)
                    .OneWay(true);

                // One flag enables both supervisorBox and SupervisorLevelUpDown. It needs two
                // bindings because each binding targets a single widget.
                this.Binding(viewModel, vm => vm.IsSupervisorLevelEnabled)
                    .On(supervisorBox, w => w.Enabled)
                    .OneWay(true);

                this.Binding(viewModel, vm => vm.IsSupervisorLevelEnabled)
                    .On(SupervisorLevelUpDown, w => w.Enabled)
                    .OneWay(true);
            }

            /// <summary>
            /// Returns mainPanel, which stays unassigned until InitializeComponents has run, so
            /// callers must build the components first.
            /// </summary>
            public override NWidget GetWidget()
            {
                return mainPanel;
            }

            private void InitializeComponents()
            {
                // Children of a stack panel are laid out in the order they are added. Here that
                // gives the header first, then the validation/usage row, then the PIN/privileges
                // row.
                mainPanel = new NStackPanel()
                {
                    Direction = ENHVDirection.TopToBottom,
                    VerticalSpacing = 15
                };

                mainPanel.Add(ContentHeader = new ContentHeaderControl(SR.Options));

                // The row panels run left to right and hold a section panel on each side. The
                // inner panels are created here but are filled only later, by the section
                // initializers.
                validateUsagePanel = new NStackPanel()
                {
                    Direction = ENHVDirection.LeftToRight
                };
                innerValidatePanel = new NStackPanel()
                {
                    Direction = ENHVDirection.TopToBottom,
                    VerticalSpacing = 10
                };

                innerUsagePanel = new NStackPanel()
                {
                    Direction = ENHVDirection.TopToBottom,
                    VerticalSpacing = 10
                };

                // The row is attached before its children are added. Only the order of Add calls
                // on mainPanel decides its vertical position.
                mainPanel.Add(validateUsagePanel);

                pinPrivilegesPanel = new NStackPanel()
                {
                    Direction = ENHVDirection.LeftToRight,
                };
                innerPinPanel = new NStackPanel()
                {
                    Direction = ENHVDirection.TopToBottom,
                    VerticalSpacing = 10
                };

                // Unlike the other inner panels, the privileges content runs left to right with 30
                // units between items.
                innerPrivilegesPanel = new NStackPanel()
                {
                    Direction = ENHVDirection.LeftToRight,
                    HorizontalSpacing = 30
                };

                // The four section panels set only spacing and keep the panel's default direction.
                // Each will hold a section header followed by its inner panel.
                validatePanel = new NStackPanel()
                {
                    VerticalSpacing = 10
                };
                pinPanel = new NStackPanel()
                {
                    VerticalSpacing = 10
                };
                usagePanel = new NStackPanel()
                {
                    VerticalSpacing = 10
                };
                privilegesPanel = new NStackPanel()
                {
                    VerticalSpacing = 10
                };

                // Add order sets left-to-right position: validation sits left of usage, and PIN
                // sits left of privileges.
                validateUsagePanel.Add(validatePanel);
                validateUsagePanel.Add(usagePanel);

                pinPrivilegesPanel.Add(pinPanel);
                pinPrivilegesPanel.Add(privilegesPanel);

                mainPanel.Add(pinPrivilegesPanel);

                // Each initializer adds a header and then the inner panel to its container before
                // creating the section's controls. Swapping the container and inner arguments
                // would nest the header inside the content.
                InitializeValidationPanel(validatePanel, innerValidatePanel);
                InitializePinParametersPanel(pinPanel, innerPinPanel);
                InitializeUsageRestrictionPanel(usagePanel, innerUsagePanel);
                InitializePrivilegesPanel(privilegesPanel, innerPrivilegesPanel);

                // Theming runs last, after every header, label and control of the four sections
                // exists.
                SetTheming();
            }

            /// <summary>
            /// Fills the validation section with three lines: a start date row, an end date row and
            /// the delete-when-expired check box. The validationHeader field keeps a reference to
            /// this section's header.
            /// </summary>
            private void InitializeValidationPanel(NStackPanel container, NStackPanel inner)
            {
                container.Add(validationHeader = new CardHolderSectionHeader(SR.ValidationDate));

                container.Add(inner);

                startDateLabel = new NLabel(SR.StartDate);
                StartDateCalendarPicker = new CDateTimeBox()
                {
                    Mode = ENDateTimeBoxMode.Date,
                    HorizontalPlacement = ENHorizontalPlacement.Left,
                };

                startDateBox = new NPairBox()
                {
                    Box1 = startDateLabel,
                    Box2 = StartDateCalendarPicker,
                    BoxesRelation = ENPairBoxRelation.HorizonalVCenter,
                    Spacing = 5
                };

                EndDateLabel = new NLabel(SR.EndDate);
                EndDateCalendarPicker = new CDateTimeBox()
                {
                    Mode = ENDateTimeBoxMode.Date,
                    HorizontalPlacement = ENHorizontalPlacement.Left,
                };

                // The error label sits to the right of the end date picker, so messages about the
                // end date appear on the same line as the picker.
                ValidationEndDateErrorMessageLabel = new CErrorMessageLabel();
                validationEndDatePairBox = new NPairBox()
                {
                    Box1 = EndDateCalendarPicker,
                    Box2 = ValidationEndDateErrorMessageLabel,
                    BoxesRelation = ENPairBoxRelation.HorizonalVCenter,
                    Spacing = 5
                };

                // This gives a nested pair: the end date label, then the picker with its error
                // label. The label therefore stays aligned with the start date label above.
                endDateBox = new NPairBox()
                {
                    Box1 = EndDateLabel,
                    Box2 = validationEndDatePairBox,
                    BoxesRelation = ENPairBoxRelation.HorizonalVCenter,
                    Spacing = 5
                };

                DeleteWhenExpiredCheckBox = new NCheckBox(SR.DeleteWhenExpired)
                {
                    HorizontalPlacement = ENHorizontalPlacement.Left
                };

                inner.Add(startDateBox);
                inner.Add(endDateBox);
                inner.Add(DeleteWhenExpiredCheckBox);
            }

            /// <summary>
            /// Fills the PIN section with the wait-for-keypad check box above a labelled PIN entry
            /// row.
            /// </summary>
            private void InitializePinParametersPanel(NStackPanel container, NStackPanel inner)
            {
                container.Add(pinHeader = new CardHolderSectionHeader(SR.PinParameters));

                container.Add(inner);

                WaitForKeyboardCheckBox = new NCheckBox(SR.WaitKeypad);

                pinLabel = new NLabel(SR.Pin);
                // The hint shows five zeros in an empty box, which matches the initial MaxLength
                // of 5. The text is centered within the box.
                PinTextBox = new CTextBox()
                {
                    Hint = "00000",
                    MaxLength = 5,
                    HorizontalPlacement = ENHorizontalPlacement.Left,
                    TextAlign = ENTextHorzAlign.Center,
                };

                pinBox = new NPairBox()
                {
                    Box1 = pinLabel,
                    Box2 = PinTextBox,
                    BoxesRelation = ENPairBoxRelation.HorizonalVCenter,
                    Spacing = 5
                };

                inner.Add(WaitForKeyboardCheckBox);
                inner.Add(pinBox);
            }

            /// <summary>
            /// Fills the usage section with three lines: the enable check box, the maximum usage
            /// row, and a line holding the reached count and the reset option.
            /// </summary>
            private void InitializeUsageRestrictionPanel(NStackPanel container, NStackPanel inner)
            {
                container.Add(usageHeader = new CardHolderSectionHeader(SR.UsageRestriction));

                container.Add(inner);

                EnableUsageRestrictionCheckBox = new NCheckBox(SR.EnableUsageRestriction)
                {
                    HorizontalPlacement = ENHorizontalPlacement.Left
                };
                maximumUsageLabel = new NLabel(SR.MaximumCardUsage);
                // The range limits card usage to between 1 and 100000.
                MaximumCardUsageUpDown = new CNumericUpDown()
                {
                    HorizontalPlacement = ENHorizontalPlacement.Left,
                    VerticalPlacement = ENVerticalPlacement.Center,
                    Minimum = 1,
                    Maximum = 100000,
                };

                // Blanks the displayed text, so the field starts empty instead of showing a
                // number.
                MaximumCardUsageUpDown.TextBox.Text = string.Empty;

                countLabel = new NLabel(SR.CountReachColon)
                {
                    VerticalPlacement = ENVerticalPlacement.Center,
                };

                // The reached count starts as the text "0" until something else sets
                // CountReachLabel.
                CountReachLabel = new NLabel("0")
                {
                    VerticalPlacement = ENVerticalPlacement.Center,
                };

                ResetToZeroCheckBox = new NCheckBox(SR.ResetZero)
                {
                    HorizontalPlacement = ENHorizontalPlacement.Left
                };

                maximumUsageBox = new NPairBox()
                {
                    Box1 = maximumUsageLabel,
                    Box2 = MaximumCardUsageUpDown,
                    BoxesRelation = ENPairBoxRelation.HorizonalVCenter,
                    Spacing = 5
                };

                // Baseline alignment keeps the caption and the count on one text baseline. The
                // other pair boxes center vertically instead.
                countReachBox = new NPairBox()
                {
                    Box1 = countLabel,
                    Box2 = CountReachLabel,
                    BoxesRelation = ENPairBoxRelation.BaselineAlignment,
                    Spacing = 10,
                };

                // Panel to hold reach and reset without finessing the layout
                cardUsageLine = new NStackPanel
                {
                    HorizontalSpacing = 15,
                    Direction = ENHVDirection.LeftToRight,
                    Visibility = ENVisibility.Collapsed // Will be restored by checkbox
                };
                // The reached count comes first, with the reset check box to its right, 15 units
                // apart.
                cardUsageLine.Add(countReachBox);
                cardUsageLine.Add(ResetToZeroCheckBox);

                inner.Add(EnableUsageRestrictionCheckBox);
                inner.Add(maximumUsageBox);
                inner.Add(cardUsageLine);

                // Runs on each change of the enable check box and switches the usage rows on or
                // off together. The maximum usage row starts visible, while the counter line
                // starts collapsed until the first check.
                EnableUsageRestrictionCheckBox.Changed += args =>
                {
                    // The handler is attached to EnableUsageRestrictionCheckBox, so the event's
                    // current target is that check box and the cast gives its new Checked state.
                    var checkBox = (NCheckBox)args.CurrentTargetNode;

                    if (checkBox.Checked)
                    {
                        // Checking shows both rows again, including a counter line that started
                        // collapsed.
                        maximumUsageBox.Visibility = ENVisibility.Visible;
                        cardUsageLine.Visibility = ENVisibility.Visible;
                        return;
                    }
                    else
                    {
                        // Unchecking uses Hidden rather than the Collapsed state the counter line
                        // started with. It then sets the value to 0 and blanks the text, so the
                        // field returns to the same empty look as at creation.
                        maximumUsageBox.Visibility = ENVisibility.Hidden;
                        cardUsageLine.Visibility = ENVisibility.Hidden;
                        MaximumCardUsageUpDown.Value = 0;
                        MaximumCardUsageUpDown.TextBox.Text = string.Empty;
                    }
                };
            }

            #endregion
        }
    }
}
