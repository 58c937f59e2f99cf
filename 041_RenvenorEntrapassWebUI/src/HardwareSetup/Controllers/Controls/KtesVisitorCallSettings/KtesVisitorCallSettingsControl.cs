/*
 * Builds and drives a settings panel for visitor call options on a KTES controller: three
 * keypad-key pickers, three talk-time fields and two ring-count fields. The constructor only
 * builds the widget tree; data is loaded lazily on the first Resume, which fills the combo boxes
 * from the view model and then binds every field. After that, a change in any keypad combo box
 * makes the view model rebuild all three key lists, and UpdateComboBoxes refills the boxes with
 * their event handlers detached so the refill cannot trigger itself. Talk times and ring counts
 * are written straight back to the shared KtesModel through two-way bindings, which also route
 * validation errors to a label under each field.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI.Converters;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.KtesVisitorCallSettings
{
    /// <summary>
    /// Settings control for a KTES controller's visitor call behaviour; GetWidget hands the host
    /// the root stack panel.
    /// </summary>
    public class KtesVisitorCallSettingsControl : ControlBase
    {
        #region Fields
        /// <summary>
        /// Wraps the parent controller view model passed to the constructor; it owns the keypad key
        /// lists and the selected indexes the combo boxes bind to.
        /// </summary>
        private readonly KtesVisitorCallSettingsViewModel viewModel;
        /// <summary>
        /// Guards the one-time load in Resume so later resumes keep the current state instead of
        /// reloading and rebinding.
        /// </summary>
        private bool dataLoaded;
        #endregion

        /// <summary>
        /// Only the view model and the empty widget tree are created here; no data is fetched until
        /// Resume runs.
        /// </summary>
        public KtesVisitorCallSettingsControl(KtesControllerViewModel controllerViewModel)
        {
            viewModel = new KtesVisitorCallSettingsViewModel(controllerViewModel);

            InitializeComponents();
        }
        #region Overriden methods
        /// <summary>
        /// Runs the first-time load after the base resume logic, with the view marked busy for its
        /// duration.
        /// </summary>
        public override void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);

            if (dataLoaded == false)
            {
                // The flag is raised before any loading work, so a later Resume never repeats the
                // load, even if this one stops partway.
                dataLoaded = true;
                View.IsBusy = true;

                // Set must come first, because InitializeComboBoxes then reads the view model's
                // three key collections to build the items.
                viewModel.Set(CancellationToken);
                InitializeComboBoxes();
                // Bindings are attached only after the combo boxes hold their items, so the
                // selected indexes pushed from the view model point at entries that already exist.
                SetBindings();

                View.IsBusy = false;
            }
        }

        /// <summary>
        /// Rebuilds the three combo boxes from the view model's current key lists; each handler
        /// calls this after RebuildKeypadKeys.
        /// </summary>
        private void UpdateComboBoxes()
        {
            // Handlers are detached first, because clearing and refilling the items, and
            // UpdateIndexes, can change SelectedIndex; while attached, that would call
            // RebuildKeypadKeys and this method again, without end.
            accessGrantedComboBox.SelectedIndexChanged -= AccessGrantedComboBox_SelectedIndexChanged;
            accessDeniedComboBox.SelectedIndexChanged -= AccessDeniedComboBox_SelectedIndexChanged;
            auxiliaryRelayComboBox.SelectedIndexChanged -= AuxiliaryRelayComboBox_SelectedIndexChanged;

            accessGrantedComboBox.Items.Clear();
            accessDeniedComboBox.Items.Clear();
            auxiliaryRelayComboBox.Items.Clear();

            // Item order follows the order of each key collection, so combo box index N stands for
            // the Nth key in the matching view model list.
            viewModel.AccessGrantedKeypadKeys
                .ForEach(x => accessGrantedComboBox.Items.Add(new NComboBoxItem(x.Value)));
            viewModel.AccessDeniedKeypadKeys
                .ForEach(x => accessDeniedComboBox.Items.Add(new NComboBoxItem(x.Value)));
            viewModel.AccessAuxRelayKeypadKeys
                .ForEach(x => auxiliaryRelayComboBox.Items.Add(new NComboBoxItem(x.Value)));

            // Restores the selected indexes in the view model for the new lists; the two-way
            // SelectedIndex bindings carry them back into the combo boxes.
            viewModel.UpdateIndexes();

            // Handlers are reattached only once the boxes are consistent again, so from here on
            // only a user change fires them.
            accessGrantedComboBox.SelectedIndexChanged += AccessGrantedComboBox_SelectedIndexChanged;
            accessDeniedComboBox.SelectedIndexChanged += AccessDeniedComboBox_SelectedIndexChanged;
            auxiliaryRelayComboBox.SelectedIndexChanged += AuxiliaryRelayComboBox_SelectedIndexChanged;
        }

        /// <summary>
        /// Any change in one picker rebuilds all three key lists in the view model, then refills
        /// every combo box to match.
        /// </summary>
        private void AccessGrantedComboBox_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            viewModel.RebuildKeypadKeys();
            UpdateComboBoxes();
        }

        private void AccessDeniedComboBox_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            viewModel.RebuildKeypadKeys();
            UpdateComboBoxes();
        }

        private void AuxiliaryRelayComboBox_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            viewModel.RebuildKeypadKeys();
            UpdateComboBoxes();
        }

        /// <summary>
        /// Wires every editable field to its source; it is called once from Resume, after the combo
        /// boxes are filled.
        /// </summary>
        private void SetBindings()
        {
            // Two-way index bindings: picking an item stores its position in the view model, and
            // UpdateIndexes can move the selection from the view model side.
            Binding(viewModel, m => m.SelectedGrantedKeypadKeyIndex)
                .On(accessGrantedComboBox, t => t.SelectedIndex)
                .TwoWay();

            Binding(viewModel, m => m.SelectedDeniedKeypadKeyIndex)
                .On(accessDeniedComboBox, t => t.SelectedIndex)
                .TwoWay();

            Binding(viewModel, m => m.SelectedAuxiliaryTenantKeypadKeyIndex)
                .On(auxiliaryRelayComboBox, t => t.SelectedIndex)
                .TwoWay();

            // The input mask comes from the controller view model and flows one way only; the same
            // TimeEntryMask is bound to all three talk-time boxes.
            Binding(viewModel.KtesControllerViewModel, m => m.TimeEntryMask)
                .On(normalTalkTimeTextBox, t => t.Mask)
                .OneWay();

            // The converter translates between the model's TalkTime value and the box text in both
            // directions; validation failures show in the error label below the field and are tied
            // to the field's caption label.
            Binding(viewModel.KtesControllerViewModel.KtesModel, m => m.TalkTime)
                .On(normalTalkTimeTextBox, t => t.Text)
                .Converter(new TimeSpanMinutesSecondsToStringConverter())
                .TwoWay()
                .ErrorMessage(normalTalkTimeErrorMessageLabel)
                .ErrorAssociation(normalTalkTimeLabel);


            Binding(viewModel.KtesControllerViewModel, m => m.TimeEntryMask)
                .On(extendedTalkTimeTextBox, t => t.Mask)
                .OneWay();

            Binding(viewModel.KtesControllerViewModel.KtesModel, m => m.TalkExtendedTime)
                .On(extendedTalkTimeTextBox, t => t.Text)
                .Converter(new TimeSpanMinutesSecondsToStringConverter())
                .TwoWay()
                .ErrorMessage(extendedTalkTimeErrorMessageLabel)
                .ErrorAssociation(extendedTalkTimeLabel);


            Binding(viewModel.KtesControllerViewModel, m => m.TimeEntryMask)
                .On(remainingWarningTextBox, t => t.Mask)
                .OneWay();

            Binding(viewModel.KtesControllerViewModel.KtesModel, m => m.TalkRemainWarningTime)
                .On(remainingWarningTextBox, t => t.Text)
                .Converter(new TimeSpanMinutesSecondsToStringConverter())
                .TwoWay()
                .ErrorMessage(remainingWarningErrorMessageLabel)
                .ErrorAssociation(remainingWarningLabel);


            // Unlike the talk-time bindings, which are rooted at KtesModel itself, this binding is
            // rooted at the controller view model and reaches RingNumber through the KtesModel
            // path.
            Binding(viewModel.KtesControllerViewModel, m => m.KtesModel.RingNumber)
                .On(normalNumberOfRingsTextBox, t => t.Value)
                .TwoWay()
                .ErrorMessage(normalNumberOfRingsErrorMessageLabel)
                .ErrorAssociation(normalNumberOfRingsLabel);


            Binding(viewModel.KtesControllerViewModel, m => m.KtesModel.ExtendedRingNumber)
                .On(extendedNumberOfRingsTextBox, t => t.Value)
                .TwoWay()
                .ErrorMessage(extendedNumberOfRingsErrorMessageLabel)
                .ErrorAssociation(extendedNumberOfRingsLabel);
        }
        #endregion

        /// <summary>
        /// Returns the root panel that InitializeComponents filled with the three sections.
        /// </summary>
        public override NWidget GetWidget()
        {
            return mainLayoutPanel;
        }

        #region Controls
        /// <summary>
        /// Root vertical panel; every Initialize...Section method appends its section here, so it
        /// must exist before they run.
        /// </summary>
        private NStackPanel mainLayoutPanel;

        #region Keypad key
        private NStackPanel keypadKeyPanel;
        private NStackPanel keypadKeyContentPanel;
        private CH4Label keypadKeyLabel;

        private NPairBox accessGrantedPairBox;
        private NPairBox accessDeniedPairBox;
        private NPairBox auxiliaryRelayPairBox;

        private NLabel accessGrantedLabel;
        private NLabel accessDeniedLabel;
        private NLabel auxiliaryRelayLabel;

        private CComboBox accessGrantedComboBox;
        private CComboBox accessDeniedComboBox;
        private CComboBox auxiliaryRelayComboBox;

        /// <summary>
        /// Builds the keypad key section: a heading followed by three caption and combo box pairs
        /// in a left-to-right sub-panel, then appends it to the main panel.
        /// </summary>
        private void InitializeKeypadSection()
        {
            keypadKeyPanel = new NStackPanel
            {
                UserClass = "VisitorCallSettingsSection",
                Direction = ENHVDirection.LeftToRight,
            };

            keypadKeyContentPanel = new NStackPanel()
            {
                UserClass = "VisitorCallSettingsSubSection",
                Direction = ENHVDirection.LeftToRight,
            };

            // Section heading with 10 units of bottom padding to separate it from the pickers
            // below.
            keypadKeyLabel = new CH4Label(SR.KeypadKey)
            {
                UserClass = "Separator",
                Padding = new NMargins(0, 0, 0, 10)
            };

            keypadKeyPanel.Add(keypadKeyLabel);

            accessGrantedLabel = new NLabel(SR.ForAccessGrantedByTenants);
            accessGrantedComboBox = new CComboBox()
            {
                UserClass = "VisitorCallSettingsComboBox"
            };
            // The handler is attached while the box is still empty; the items are added later by
            // InitializeComboBoxes during the first Resume.
            accessGrantedComboBox.SelectedIndexChanged += AccessGrantedComboBox_SelectedIndexChanged;

            // Box1BeforeBox2 places the caption label before the combo box.
            accessGrantedPairBox = new NPairBox(accessGrantedLabel, accessGrantedComboBox)
            {
                UserClass = "VisitorCallSettingsPairBox",
                BoxesRelation = ENPairBoxRelation.Box1BeforeBox2
            };

            keypadKeyContentPanel.Add(accessGrantedPairBox);

            accessDeniedLabel = new NLabel(SR.ForAccessDeniedByTenants);
            accessDeniedComboBox = new CComboBox()
            {
                UserClass = "VisitorCallSettingsComboBox"
            }; 
            accessDeniedComboBox.SelectedIndexChanged += AccessDeniedComboBox_SelectedIndexChanged;

            accessDeniedPairBox = new NPairBox(accessDeniedLabel, accessDeniedComboBox)
            {
                UserClass = "VisitorCallSettingsPairBox",
                BoxesRelation = ENPairBoxRelation.Box1BeforeBox2
            };

            keypadKeyContentPanel.Add(accessDeniedPairBox);

            auxiliaryRelayLabel = new NLabel(SR.ForAuxiliaryRelayByTenants);
            auxiliaryRelayComboBox = new CComboBox()
            {
                UserClass = "VisitorCallSettingsComboBox"
            };
            auxiliaryRelayComboBox.SelectedIndexChanged += AuxiliaryRelayComboBox_SelectedIndexChanged;

            auxiliaryRelayPairBox = new NPairBox(auxiliaryRelayLabel, auxiliaryRelayComboBox)
            {
                UserClass = "VisitorCallSettingsPairBox",
                BoxesRelation = ENPairBoxRelation.Box1BeforeBox2
            };

            keypadKeyContentPanel.Add(auxiliaryRelayPairBox);

            keypadKeyPanel.Add(keypadKeyContentPanel);
            mainLayoutPanel.Add(keypadKeyPanel);
        }
        #endregion

        #region Talk Time

        private NStackPanel talkTimePanel;
        private NStackPanel talkTimeContentPanel;
        private CH4Label talkTimeLabel;

        private NPairBox normalTalkTimePairBox;
        private NPairBox extendedTalkTimePairBox;
        private NPairBox remainingWarningPairBox;

        private NStackPanel normalTalkTimeContentStackPanel;
        private NStackPanel extendedTalkTimeContentStackPanel;
        private NStackPanel remainingWarningContentStackPanel;

        private NLabel normalTalkTimeValueLabel;
        private NLabel extendedTalkTimeValueLabel;
        private NLabel remainingWarningValueLabel;

        private NPairBox normalTalkTimeValuePairBox;
        private NPairBox extendedTalkTimeValuePairBox;
        private NPairBox remainingWarningValuePairBox;

        private NLabel normalTalkTimeLabel;
        private NLabel extendedTalkTimeLabel;
        private NLabel remainingWarningLabel;

        private NMaskedTextBox normalTalkTimeTextBox;
        private CErrorMessageLabel normalTalkTimeErrorMessageLabel;

        private NMaskedTextBox extendedTalkTimeTextBox;
        private CErrorMessageLabel extendedTalkTimeErrorMessageLabel;

        private NMaskedTextBox remainingWarningTextBox;
        private CErrorMessageLabel remainingWarningErrorMessageLabel;


        /// <summary>
        /// Builds the talk time section: for each of normal, extended and remaining-warning time, a
        /// caption, a masked text box with an mm_ss hint, and an error label stacked under them.
        /// </summary>
        private void InitializeTalkTimeSection()
        {
            // No Direction is set here, unlike the keypad and ring sections, so this section keeps
            // the stack panel's default direction.
            talkTimePanel = new NStackPanel()
            {
                UserClass = "VisitorCallSettingsSection",
            };

            talkTimeContentPanel = new NStackPanel()
            {
                UserClass = "VisitorCallSettingsSubSection"
            };

            talkTimeLabel = new CH4Label(SR.TalkTime)
            {
                UserClass = "Separator",
                Padding = new NMargins(0, 0, 0, 10)
            };

            talkTimePanel.Add(talkTimeLabel);

            normalTalkTimeLabel = new NLabel(SR.Normal);
            // PromptChar '0' makes unfilled mask positions show as zeros; the mask itself is
            // supplied later by the TimeEntryMask binding.
            normalTalkTimeTextBox = new NMaskedTextBox
            {
                PromptChar = '0',
                UserClass = "TimeEntryMaskedTextBox",
                TextAlign = ENTextHorzAlign.Center
            };

            normalTalkTimeValueLabel = new NLabel(SR.mm_ss)
            {
                TextFill = new NColorFill(ThemeColors.LightGrey)
            };

            // Box1AfterBox2 puts Box1, the text box, after Box2, the grey mm_ss hint.
            normalTalkTimeValuePairBox = new NPairBox(normalTalkTimeTextBox, normalTalkTimeValueLabel)
            {
                UserClass = "VisitorCallSettingsPairBox",
                BoxesRelation = ENPairBoxRelation.Box1AfterBox2
            };

            normalTalkTimeErrorMessageLabel = new CErrorMessageLabel()
            {
                UserClass = "ControllerConfigErrorMessageLabel"
            };

            // Outer pair: caption first, then the text box and hint pair.
            normalTalkTimePairBox = new NPairBox(normalTalkTimeLabel, normalTalkTimeValuePairBox)
            {
                UserClass = "VisitorCallSettingsPairBox",
                BoxesRelation = ENPairBoxRelation.Box1BeforeBox2
            };

            // Stacks the field row with its error label under it, so a validation message appears
            // directly under the field it belongs to.
            normalTalkTimeContentStackPanel = new NStackPanel();
            normalTalkTimeContentStackPanel.Add(normalTalkTimePairBox);
            normalTalkTimeContentStackPanel.Add(normalTalkTimeErrorMessageLabel);


            extendedTalkTimeLabel = new NLabel(SR.Extended);
            extendedTalkTimeTextBox = new NMaskedTextBox
            {
                PromptChar = '0',
                UserClass = "TimeEntryMaskedTextBox",
                TextAlign = ENTextHorzAlign.Center
            };

            extendedTalkTimeValueLabel = new NLabel(SR.mm_ss)
            {
                TextFill = new NColorFill(ThemeColors.LightGrey)
            };

            extendedTalkTimeValuePairBox = new NPairBox(extendedTalkTimeTextBox, extendedTalkTimeValueLabel)
            {
                UserClass = "VisitorCallSettingsPairBox",
                BoxesRelation = ENPairBoxRelation.Box1AfterBox2
            };

            extendedTalkTimeErrorMessageLabel = new CErrorMessageLabel()
            {
                UserClass = "ControllerConfigErrorMessageLabel"
            };

            extendedTalkTimePairBox = new NPairBox(extendedTalkTimeLabel, extendedTalkTimeValuePairBox)
            {
                UserClass = "VisitorCallSettingsPairBox",
                BoxesRelation = ENPairBoxRelation.Box1BeforeBox2
            };

            extendedTalkTimeContentStackPanel = new NStackPanel();
            extendedTalkTimeContentStackPanel.Add(extendedTalkTimePairBox);
            extendedTalkTimeContentStackPanel.Add(extendedTalkTimeErrorMessageLabel);

            remainingWarningLabel = new NLabel(SR.RemainingWarning);
            remainingWarningTextBox = new NMaskedTextBox
            {
                PromptChar = '0',
                UserClass = "TimeEntryMaskedTextBox",
                TextAlign = ENTextHorzAlign.Center
            };

            remainingWarningValueLabel = new NLabel(SR.mm_ss)
            {
                TextFill = new NColorFill(ThemeColors.LightGrey)
            };

            remainingWarningValuePairBox = new NPairBox(remainingWarningTextBox, remainingWarningValueLabel)
            {
                UserClass = "VisitorCallSettingsPairBox",
                BoxesRelation = ENPairBoxRelation.Box1AfterBox2
            };

            remainingWarningErrorMessageLabel = new CErrorMessageLabel()
            {
                UserClass = "ControllerConfigErrorMessageLabel"
            };

            remainingWarningPairBox = new NPairBox(remainingWarningLabel, remainingWarningValuePairBox)
            {
                UserClass = "VisitorCallSettingsPairBox",
                BoxesRelation = ENPairBoxRelation.Box1BeforeBox2
            };

            remainingWarningContentStackPanel = new NStackPanel();
            remainingWarningContentStackPanel.Add(remainingWarningPairBox);
            remainingWarningContentStackPanel.Add(remainingWarningErrorMessageLabel);

            // Adds the three time fields in the order normal, extended, remaining warning.
            talkTimeContentPanel.Add(normalTalkTimeContentStackPanel);
            talkTimeContentPanel.Add(extendedTalkTimeContentStackPanel);
            talkTimeContentPanel.Add(remainingWarningContentStackPanel);

            talkTimePanel.Add(talkTimeContentPanel);
            mainLayoutPanel.Add(talkTimePanel);
        }
        #endregion

        #region Number of rings

        private NStackPanel numberRingsPanel;
        private NStackPanel numberRingsContentPanel;
        private CH4Label numberRingsLabel;

        private NPairBox normalNumberOfRingsPairBox;
        private NPairBox extendedNumberOfRingsPairBox;

        private NStackPanel normalNumberOfRingsContentStackPanel;
        private NStackPanel extendedNumberOfRingsContentStackPanel;

        private NLabel normalNumberOfRingsLabel;
        private NLabel extendedNumberOfRingsLabel;

        private CNumericUpDown normalNumberOfRingsTextBox;
        private CErrorMessageLabel normalNumberOfRingsErrorMessageLabel;

        private CNumericUpDown extendedNumberOfRingsTextBox;
        private CErrorMessageLabel extendedNumberOfRingsErrorMessageLabel;

        /// <summary>
        /// Builds the ring count section: a heading and two numeric up-downs, normal and extended,
        /// each with an error label beneath, laid out left to right.
        /// </summary>
        private void InitializeNumberOfRingsSection()
        {
            numberRingsPanel = new NStackPanel()
            {
                UserClass = "VisitorCallSettingsSection",
                Direction = ENHVDirection.LeftToRight
            };

            numberRingsContentPanel = new NStackPanel()
            {
                UserClass = "VisitorCallSettingsSubSection",
                Direction = ENHVDirection.LeftToRight
            };

            numberRingsLabel = new CH4Label(SR.NumberOfRingsBeforeAnswer)
            {
                UserClass = "Separator",
                Padding = new NMargins(0, 0, 0, 10)
            };

            numberRingsPanel.Add(numberRingsLabel);

            normalNumberOfRingsLabel = new NLabel(SR.Normal);
            // Input is limited to 1 through 16 rings; the bound RingNumber value is read and
            // written through this control's Value.
            normalNumberOfRingsTextBox = new CNumericUpDown()
            {
                UserClass = "VisitorCallSettingsNumericUpDown",
                Minimum = 1,
                Maximum = 16
            };

            normalNumberOfRingsPairBox = new NPairBox(normalNumberOfRingsLabel, normalNumberOfRingsTextBox)
            {
                UserClass = "VisitorCallSettingsPairBox",
                BoxesRelation = ENPairBoxRelation.Box1BeforeBox2
            };

            normalNumberOfRingsErrorMessageLabel = new CErrorMessageLabel()
            {
                UserClass = "ControllerConfigErrorMessageLabel"
            };

            normalNumberOfRingsContentStackPanel = new NStackPanel();
            normalNumberOfRingsContentStackPanel.Add(normalNumberOfRingsPairBox);
            normalNumberOfRingsContentStackPanel.Add(normalNumberOfRingsErrorMessageLabel);


            extendedNumberOfRingsLabel = new NLabel(SR.Extended);
            // This error label is created before its up-down, but layout order depends only on the
            // Add calls below, which put it under the pair box as in the other rows.
            extendedNumberOfRingsErrorMessageLabel = new CErrorMessageLabel()
            {
                UserClass = "ControllerConfigErrorMessageLabel"
            };
            extendedNumberOfRingsTextBox = new CNumericUpDown()
            {
                UserClass = "VisitorCallSettingsNumericUpDown",
                Minimum = 1,
                Maximum = 16
            };

            extendedNumberOfRingsPairBox = new NPairBox(extendedNumberOfRingsLabel, extendedNumberOfRingsTextBox)
            {
                UserClass = "VisitorCallSettingsPairBox",
                BoxesRelation = ENPairBoxRelation.Box1BeforeBox2
            };

            extendedNumberOfRingsContentStackPanel = new NStackPanel();
            extendedNumberOfRingsContentStackPanel.Add(extendedNumberOfRingsPairBox);
            extendedNumberOfRingsContentStackPanel.Add(extendedNumberOfRingsErrorMessageLabel);


            // Normal then extended, matching the order used in the talk time section.
            numberRingsContentPanel.Add(normalNumberOfRingsContentStackPanel);
            numberRingsContentPanel.Add(extendedNumberOfRingsContentStackPanel);

            numberRingsPanel.Add(numberRingsContentPanel);

            mainLayoutPanel.Add(numberRingsPanel);
        }
        #endregion

        /// <summary>
        /// Creates the root panel and then the sections; the call order fixes their top-to-bottom
        /// order on screen: keypad keys, talk time, number of rings.
        /// </summary>
        private void InitializeComponents()
        {
            mainLayoutPanel = new NStackPanel()
            {
                UserClass = "VisitorCallSettingsControl",
                Direction = ENHVDirection.TopToBottom,
            };

            InitializeKeypadSection();
            InitializeTalkTimeSection();
            InitializeNumberOfRingsSection();
        }
        #endregion
        #region ComboBox helpers
        /// <summary>
        /// First fill of the combo boxes, run once from Resume; it appends without clearing, which
        /// holds because the boxes start empty and the dataLoaded guard stops a second run.
        /// </summary>
        private void InitializeComboBoxes()
        {
            // Each entry pairs a keypad code with its display text; only the text becomes the
            // item, and the item's position is what the selected-index bindings use.
            foreach (KeyValuePair<AsciiKeypadCode, string> tenant in viewModel.AccessGrantedKeypadKeys)
            {
                NComboBoxItem comboBoxItem = new NComboBoxItem(tenant.Value);
                accessGrantedComboBox.Items.Add(comboBoxItem);
            }

            foreach (KeyValuePair<AsciiKeypadCode, string> tenant in viewModel.AccessDeniedKeypadKeys)
            {
                NComboBoxItem comboBoxItem = new NComboBoxItem(tenant.Value);
                accessDeniedComboBox.Items.Add(comboBoxItem);
            }

            foreach (KeyValuePair<AsciiKeypadCode, string> tenant in viewModel.AccessAuxRelayKeypadKeys)
            {
                NComboBoxItem comboBoxItem = new NComboBoxItem(tenant.Value);
                auxiliaryRelayComboBox.Items.Add(comboBoxItem);
            }
        }
        #endregion
    }
}
