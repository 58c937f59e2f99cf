/*
 * Builds a two-column door contact settings panel and binds it to a DoorContactViewModel that
 * wraps the door being edited. The left column has the contact input and shunt schedule pickers,
 * the reading checkboxes and the relock switch. The right column has the open time, extended open
 * time and pre-alarm delay entries. The constructor only creates the widgets. The first Resume
 * awaits the view model's load, then fills the combo boxes, then sets the value bindings and the
 * visibility bindings, in that order. Open and extended open times are shown as minutes and
 * seconds for four controller types and as hh:mm:ss for all others.
 */
using System.Collections.Generic;
using Nevron.Nov.Layout;
using Nevron.Nov.Text;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.Door;
using Nevron.Nov.Graphics;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using System;

namespace Renvenor.Entrapass.Web.UI.Controls.Door.Contact
{
    public class DoorContactControl : ControlBase
    {
        #region Fields

        /// <summary>
        /// Created in the constructor from the door view model. It is the source of the combo box
        /// items and of every binding, directly or through its DoorViewModel.
        /// </summary>
        private readonly DoorContactViewModel viewModel;

        /// <summary>
        /// Set once the load starts, so items and bindings are created a single time. It is cleared
        /// again if the load throws.
        /// </summary>
        private bool dataLoaded;

        /// <summary>
        /// Root widget returned by GetWidget; it places the left and right content columns side by
        /// side.
        /// </summary>
        private CStackPanel mainLayoutPanel;

        private CStackPanel leftContentPanel;

        private CStackPanel rightContentPanel;

        private NLabel doorContactLabel;

        private CComboBox doorContactComboBox;

        private CStackPanel doorContactPanel;

        private NLabel shuntScheduleLabel;

        private CComboBox shuntScheduleComboBox;

        private CStackPanel shuntSchedulePanel;

        private CCheckbox doorOpenReadingCheckbox;

        private CStackPanel doorOpenReadingPanel;

        private CCheckbox doorUnlockReadingCheckbox;

        private CStackPanel doorUnlockReadingPanel;

        private CCheckbox unlockOnAccessDoorOpenCheckbox;

        private CStackPanel unlockOnAccessDoorOpenPanel;

        private NLabel relockOnAccessLabel;

        /// <summary>
        /// Two-state switch between door opening and door closing. Its Checked value is mapped to
        /// the door model's OnAccess through BooleanToRelockOnAccessConverter.
        /// </summary>
        private CSwitchButton doorSwitchButton;
        
        private NPairBox relockOnAccessPairBox;

        private CStackPanel relockOnAccessPanel;

        private NLabel openTimeLabel;

        /// <summary>
        /// Its mask comes from TimeEntryMask. Its text is converted to and from OpenTime by a
        /// converter that SetBindings picks from the controller type.
        /// </summary>
        private NMaskedTextBox openTimeMaskedTextBox;

        private CErrorMessageLabel openTimeErrorMessageLabel;

        private CStackPanel openTimePanel;

        private NLabel openTimeHintLabel;

        private NPairBox openTimePairBox;

        private NLabel extendedOpenTimeLabel;

        private NMaskedTextBox extendedOpenTimeMaskedTextBox;

        private CErrorMessageLabel extendedOpenTimeErrorMessageLabel;

        private CStackPanel extendedOpenTimePanel;

        private NLabel extendedOpenTimeHintLabel;

        private NPairBox extendedOpenTimePairBox;

        private CCheckbox preAlarmDoorOpenedTooLongCheckBox;

        private CStackPanel preAlarmDoorOpenedTooLongPanel;

        private NLabel delayLabel;

        /// <summary>
        /// Holds AlarmOnDotlDelay. It is enabled only while the view model's IsPreAlarmDelayEnabled
        /// is true.
        /// </summary>
        private NMaskedTextBox delayMaskedTextBox;

        private CErrorMessageLabel delayTimeErrorMessageLabel;

        private NLabel delayHintLabel;

        private NPairBox delayPairBox;

        private CStackPanel delayPanel;

        private CStackPanel preAlarmPanel;

        #endregion

        #region Constructors

        public DoorContactControl(DoorViewModel doorModel)
        {
            // The view model is created before the widgets. No bindings are set here, because the
            // data they read is only loaded on the first Resume.
            this.viewModel = new DoorContactViewModel(doorModel);

            this.InitializeComponents();
        }

        #endregion

        #region ControlBase Implementation

        /// <summary>
        /// Declared async void, so the catch below is the only place a load failure is handled.
        /// Exceptions are swallowed and the control stays usable.
        /// </summary>
        public override async void Resume(ENWindowResult windowResult, object data)
        {
            try
            {
                base.Resume(windowResult, data);

                if (!this.dataLoaded)
                {
                    // Set before the await, so a second Resume that arrives while the load is
                    // still pending skips the block instead of starting another load.
                    this.dataLoaded = true;

                    this.View.IsBusy = true;

                    // Fills Inputs, Schedules and the door data that the following steps read.
                    await this.viewModel.SetAsync(this.CancellationToken);

                    // The combo items are added before SetBindings, so the first two-way
                    // SelectedIndex value has an item to point at.
                    this.InitializeInputContacts();

                    this.InitializeSchedules();

                    this.SetBindings();

                    // Visibility bindings come last. At that point every panel they toggle already
                    // exists and holds its bound values.
                    this.SetVisibilityBindings();

                    // If the load is cancelled or fails, the catch below clears IsBusy and resets
                    // dataLoaded, so a later Resume retries the load.
                    this.View.IsBusy = false;
                }
            }
            catch (Exception)
            {
                this.dataLoaded = false;

                this.View.IsBusy = false;
            }
        }

        private void SetBindings()
        {
            // GetValueOrDefault returns the enum's zero value when KtType is null. The HasValue
            // check keeps each flag false in that case, even if a listed type happens to be that
            // zero value.
            bool isFireSmokeControllerType = this.viewModel.DoorViewModel.DoorModel.KtType.GetValueOrDefault() == KTTypes.FireSmokeController &&
                                             this.viewModel.DoorViewModel.DoorModel.KtType.HasValue;

            bool isInputOutputModuleType = this.viewModel.DoorViewModel.DoorModel.KtType.GetValueOrDefault() == KTTypes.InputOutputModule &&
                                           this.viewModel.DoorViewModel.DoorModel.KtType.HasValue;

            bool isInputOutputUnitType = this.viewModel.DoorViewModel.DoorModel.KtType.GetValueOrDefault() == KTTypes.InputOutputUnit &&
                                         this.viewModel.DoorViewModel.DoorModel.KtType.HasValue;

            bool isMultiCardDoorControllerType = this.viewModel.DoorViewModel.DoorModel.KtType.GetValueOrDefault() == KTTypes.MultiCardDoorController &&
                                                 this.viewModel.DoorViewModel.DoorModel.KtType.HasValue;

            // The view model's index and the combo's SelectedIndex pass through the offset
            // converter in both directions. A change on either side updates the other.
            this.Binding(this.viewModel, m => m.SelectedInputIndex)
                .On(this.doorContactComboBox, t => t.SelectedIndex)
                .Converter(new CComboBoxIndexOffsetConverter())
                .TwoWay();

            // One-way only: the contact id on the door model decides whether the combo is marked
            // restricted, and the combo never writes it back.
            this.Binding(this.viewModel, m => m.DoorViewModel.DoorModel.FkDataDoorContact)
                .On(this.doorContactComboBox, t => t.Restricted)
                .Converter(new ItemIdToRestrictedConverter())
                .OneWay();

            this.Binding(this.viewModel, m => m.SelectedShuntScheduleIndex)
                .On(this.shuntScheduleComboBox, t => t.SelectedIndex)
                .Converter(new CComboBoxIndexOffsetConverter())
                .TwoWay();

            this.Binding(this.viewModel, m => m.DoorViewModel.DoorModel.FkDoorContactSchedule)
                .On(this.shuntScheduleComboBox, t => t.Restricted)
                .Converter(new ItemIdToRestrictedConverter())
                .OneWay();

            // These three checkboxes bind straight to the door model, so toggling one changes the
            // door record without going through the view model.
            this.Binding(this.viewModel.DoorViewModel.DoorModel, m => m.DoorOpenReading)
                .On(this.doorOpenReadingCheckbox, t => t.Checked)
                .TwoWay();

            this.Binding(this.viewModel.DoorViewModel.DoorModel, m => m.DoorUnlockReading)
                .On(this.doorUnlockReadingCheckbox, t => t.Checked)
                .TwoWay();

            this.Binding(this.viewModel.DoorViewModel.DoorModel, m => m.UnlockOnAccessDoorOpened)
                .On(this.unlockOnAccessDoorOpenCheckbox, t => t.Checked)
                .TwoWay();

            // All three time entries share TimeHintFormat and TimeEntryMask. The hint and mask
            // stay the same whichever OpenTime converter is chosen below.
            this.Binding(this.viewModel.DoorViewModel, m => m.TimeHintFormat)
                .On(this.openTimeHintLabel, t => t.Text)
                .OneWay();

            this.Binding(this.viewModel.DoorViewModel, m => m.TimeEntryMask)
                .On(this.openTimeMaskedTextBox, t => t.Mask)
                .OneWay();

            // For the four listed controller types, open time is edited as minutes and seconds.
            // Every other type, including a null KtType, uses the fixed hh:mm:ss format.
            if (isFireSmokeControllerType || isInputOutputModuleType
                                          || isInputOutputUnitType || isMultiCardDoorControllerType)
            {
                // Conversion errors are shown in the label under the field, and the field's
                // caption label is tied to the same error.
                this.Binding(this.viewModel.DoorViewModel.DoorModel, m => m.OpenTime)
                .On(this.openTimeMaskedTextBox, t => t.Text)
                .Converter(new TimeSpanMinutesSecondsToStringConverter())
                .TwoWay()
                .ErrorMessage(this.openTimeErrorMessageLabel)
                .ErrorAssociation(this.openTimeLabel);
            }
            else
            {
                // The backslashes escape the colons as literal characters in the TimeSpan custom
                // format. For example, 90 seconds is shown as 00:01:30, and 00:01:30 is parsed
                // back to 90 seconds.
                this.Binding(this.viewModel.DoorViewModel.DoorModel, m => m.OpenTime)
                .On(this.openTimeMaskedTextBox, t => t.Text)
                .Converter(new TimeSpanToStringConverter(@"hh\:mm\:ss"))
                .TwoWay()
                .ErrorMessage(this.openTimeErrorMessageLabel)
                .ErrorAssociation(this.openTimeLabel);
            }

            this.Binding(this.viewModel.DoorViewModel, m => m.TimeHintFormat)
                .On(this.extendedOpenTimeHintLabel, t => t.Text)
                .OneWay();

            this.Binding(this.viewModel.DoorViewModel, m => m.TimeEntryMask)
                .On(this.extendedOpenTimeMaskedTextBox, t => t.Mask)
                .OneWay();

            // Same controller-type choice as for OpenTime, so both open times on a door always use
            // the same text format.
            if (isFireSmokeControllerType || isInputOutputModuleType 
                                          || isInputOutputUnitType || isMultiCardDoorControllerType)
            {
                this.Binding(this.viewModel.DoorViewModel.DoorModel, m => m.ExtendedOpenTime)
                .On(this.extendedOpenTimeMaskedTextBox, t => t.Text)
                .Converter(new TimeSpanMinutesSecondsToStringConverter())
                .TwoWay()
                .ErrorMessage(this.extendedOpenTimeErrorMessageLabel)
                .ErrorAssociation(this.extendedOpenTimeLabel);
            }
            else
            {
                this.Binding(this.viewModel.DoorViewModel.DoorModel, m => m.ExtendedOpenTime)
                .On(this.extendedOpenTimeMaskedTextBox, t => t.Text)
                .Converter(new TimeSpanToStringConverter(@"hh\:mm\:ss"))
                .TwoWay()
                .ErrorMessage(this.extendedOpenTimeErrorMessageLabel)
                .ErrorAssociation(this.extendedOpenTimeLabel);
            }

            // The pre-alarm checkbox is also bound to IsPreAlarmChecked further down. Both
            // bindings are two-way, so one click updates AlarmOnDotl on the model and the view
            // model flag.
            this.Binding(this.viewModel.DoorViewModel.DoorModel, m => m.AlarmOnDotl)
                .On(this.preAlarmDoorOpenedTooLongCheckBox, t => t.Checked)
                .TwoWay();

            this.Binding(this.viewModel.DoorViewModel, m => m.TimeHintFormat)
                .On(this.delayHintLabel, t => t.Text)
                .OneWay();

            this.Binding(this.viewModel.DoorViewModel, m => m.TimeEntryMask)
                .On(this.delayMaskedTextBox, t => t.Mask)
                .OneWay();

            // Unlike the open times, the delay format is TimeFormat, read once when this binding
            // is built. A later change to TimeFormat does not reach this converter.
            this.Binding(this.viewModel.DoorViewModel.DoorModel, m => m.AlarmOnDotlDelay)
                .On(this.delayMaskedTextBox, t => t.Text)
                .Converter(new TimeSpanToStringConverter(this.viewModel.DoorViewModel.TimeFormat))
                .ErrorAssociation(this.delayLabel)
                .ErrorMessage(this.delayTimeErrorMessageLabel)
                .TwoWay();

            // Bound through the view model's path to OnAccess rather than on the door model
            // object, so a change anywhere along that path is followed.
            this.Binding(this.viewModel, m => m.DoorViewModel.DoorModel.OnAccess)
                .On(this.doorSwitchButton, t => t.Checked)
                .Converter(new BooleanToRelockOnAccessConverter())
                .TwoWay();

            this.Binding(this.viewModel, m => m.IsPreAlarmChecked)
                .On(this.preAlarmDoorOpenedTooLongCheckBox, t => t.Checked)
                .TwoWay();

            // One-way, so the delay box's enabled state follows the view model and is never
            // written back.
            this.Binding(this.viewModel, m => m.IsPreAlarmDelayEnabled)
                .On(this.delayMaskedTextBox, t => t.Enabled)
                .OneWay();
        }

        /// <summary>
        /// Called after SetBindings, once the panels are populated. Each binding turns a boolean
        /// from the contact field visibility model into an ENVisibility value.
        /// </summary>
        private void SetVisibilityBindings()
        {
            this.Binding(this.viewModel, m => m.DoorViewModel.DoorFieldVisibilityViewModel
                    .ContactFieldVisibilityViewModel.IsExtendedOpenTimeVisible)
                .On(this.extendedOpenTimePanel, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            // The same flag drives this panel and the delay panel below, so the checkbox and its
            // delay are shown or hidden together.
            this.Binding(this.viewModel, m => m.DoorViewModel.DoorFieldVisibilityViewModel
                    .ContactFieldVisibilityViewModel.IsPreAlarmDoorOpenedTooLongVisible)
                .On(this.preAlarmDoorOpenedTooLongPanel, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            this.Binding(this.viewModel, m => m.DoorViewModel.DoorFieldVisibilityViewModel
                    .ContactFieldVisibilityViewModel.IsPreAlarmDoorOpenedTooLongVisible)
                .On(this.delayPanel, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            // Hides the whole shunt schedule label-and-combo panel, not only the combo.
            this.Binding(this.viewModel, m => m.DoorViewModel.DoorFieldVisibilityViewModel
                    .ContactFieldVisibilityViewModel.IsShuntScheduleVisible)
                .On(this.shuntSchedulePanel, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();
        }

        /// <summary>
        /// The panel is built in the constructor, so this returns a valid widget even before the
        /// first Resume has loaded any data.
        /// </summary>
        public override NWidget GetWidget()
        {
            return this.mainLayoutPanel;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only creates and arranges widgets. Values, masks, items and visibility are all applied
        /// later, from Resume.
        /// </summary>
        private void InitializeComponents()
        {
            this.mainLayoutPanel = new CStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalSpacing = 80
            };

            this.leftContentPanel = new CStackPanel
            {
                VerticalSpacing = 15,
                Direction = ENHVDirection.TopToBottom,
            };

            // The top margin of 50 pushes the right column down relative to the left one. It has
            // no Direction set, unlike the left column.
            this.rightContentPanel = new CStackPanel
            {
                VerticalSpacing = 15,
                VerticalPlacement = ENVerticalPlacement.Top,
                Margins = new NMargins(0, 50, 0, 0)
            };
           
            // Stored in an NLabel field but created as a CFieldLabel, like the other field
            // captions.
            this.doorContactLabel = new CFieldLabel(Resources.SR.DoorContact);

            this.doorContactComboBox = new CComboBox
            {
                Hint = Resources.SR.ChooseDoorContact,
                UserClass = "ContactComboBox"
            };

            this.doorContactPanel = new CStackPanel();
            this.doorContactPanel.Add(this.doorContactLabel);
            this.doorContactPanel.Add(this.doorContactComboBox);

            this.shuntScheduleLabel = new CFieldLabel(Resources.SR.ShuntSchedule);

            this.shuntScheduleComboBox = new CComboBox
            {
                Hint = Resources.SR.ChooseSchedule,
                UserClass = "ContactComboBox"
            };

            this.shuntSchedulePanel = new CStackPanel();
            this.shuntSchedulePanel.Add(this.shuntScheduleLabel);
            this.shuntSchedulePanel.Add(this.shuntScheduleComboBox);

            this.doorOpenReadingCheckbox = new CCheckbox(Resources.SR.DoorOpenReading);

            this.doorOpenReadingPanel = new CStackPanel
            {
                HorizontalSpacing = 5,
                Direction = ENHVDirection.LeftToRight
            };
            this.doorOpenReadingPanel.Add(this.doorOpenReadingCheckbox);

            this.doorUnlockReadingCheckbox = new CCheckbox(Resources.SR.DoorUnlockReading);

            this.doorUnlockReadingPanel = new CStackPanel
            {
                HorizontalSpacing = 5,
                Direction = ENHVDirection.LeftToRight
            };
            this.doorUnlockReadingPanel.Add(this.doorUnlockReadingCheckbox);

            this.unlockOnAccessDoorOpenCheckbox = new CCheckbox
                (Resources.SR.UnlockOnAccessDoorOpen);

            this.unlockOnAccessDoorOpenPanel = new CStackPanel
            {
                HorizontalSpacing = 5,
                Direction = ENHVDirection.LeftToRight
            };
            this.unlockOnAccessDoorOpenPanel.Add(this.unlockOnAccessDoorOpenCheckbox);

            this.relockOnAccessLabel = new NLabel(Resources.SR.RelockOnAccess);

            // The two strings label the switch's two states. Which state counts as checked is
            // settled by the relock converter in SetBindings.
            this.doorSwitchButton = new CSwitchButton(Resources.SR.OnDoorOpening, Resources.SR.OnDoorClosing)
            {
                UserClass = "SwitchButton"
            };

            this.relockOnAccessPairBox = new NPairBox
                (this.relockOnAccessLabel,this.doorSwitchButton)
            {
                BoxesRelation = ENPairBoxRelation.Closest,
                Spacing = 5
            };

            this.relockOnAccessPanel = new CStackPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Left
            };
            this.relockOnAccessPanel.Add(this.relockOnAccessPairBox);

            this.openTimeLabel = new CFieldLabel(Resources.SR.OpenTime);
            // PromptChar '0' makes unfilled mask positions show as zeros rather than a blank
            // prompt. The Mask itself is only set by binding.
            this.openTimeMaskedTextBox = new NMaskedTextBox
            {
                PromptChar = '0',
                TextAlign = ENTextHorzAlign.Left,
                UserClass = "TimeEntryMaskedTextBox"
            };

            this.openTimeErrorMessageLabel = new CErrorMessageLabel();

            this.openTimePanel = new CStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
            };
            // The hh:mm:ss text here is only the starting hint. SetBindings replaces it with
            // TimeHintFormat.
            this.openTimeHintLabel = new NLabel(Resources.SR.hh_mm_ss)
            {
                UserClass = "Hint"
            };

            this.openTimePairBox = new NPairBox
                (this.openTimeMaskedTextBox, this.openTimeHintLabel)
            {
                BoxesRelation = ENPairBoxRelation.Furthest,
                Spacing = 5
            };

            this.openTimePanel.Add(this.openTimeLabel);
            this.openTimePanel.Add(this.openTimePairBox);

            this.extendedOpenTimeLabel = new CFieldLabel(Resources.SR.ExtendedOpenTime);
            this.extendedOpenTimeMaskedTextBox = new NMaskedTextBox
            {
                PromptChar = '0',
                TextAlign = ENTextHorzAlign.Left,
                UserClass = "TimeEntryMaskedTextBox"
            };

            this.extendedOpenTimeHintLabel = new NLabel(Resources.SR.hh_mm_ss)
            {
                UserClass = "Hint"
            };

            this.extendedOpenTimePairBox = new NPairBox
                (this.extendedOpenTimeMaskedTextBox, this.extendedOpenTimeHintLabel)
            {
                BoxesRelation = ENPairBoxRelation.Furthest,
                Spacing = 5
            };

            this.extendedOpenTimeErrorMessageLabel = new CErrorMessageLabel();

            this.extendedOpenTimePanel = new CStackPanel
            {
                Direction = ENHVDirection.TopToBottom
            };

            this.extendedOpenTimePanel.Add(this.extendedOpenTimeLabel);
            this.extendedOpenTimePanel.Add(this.extendedOpenTimePairBox);

            this.preAlarmDoorOpenedTooLongCheckBox = new CCheckbox
                (Resources.SR.PreAlarmDoorOpenedTooLong);

            this.preAlarmDoorOpenedTooLongPanel = new CStackPanel
            {
                HorizontalSpacing = 5,
                Direction = ENHVDirection.LeftToRight
            };
            this.preAlarmDoorOpenedTooLongPanel.Add(this.preAlarmDoorOpenedTooLongCheckBox);

            this.delayLabel = new CFieldLabel(Resources.SR.Delay);
            // Unlike the other two error labels, this one sits inside delayPanel, so it is hidden
            // together with the delay field.
            this.delayTimeErrorMessageLabel = new CErrorMessageLabel
            {
                Margins = new NMargins(0, 10, 0, 0)
            };
            this.delayMaskedTextBox = new NMaskedTextBox
            {
                PromptChar = '0',
                TextAlign = ENTextHorzAlign.Left,
                UserClass = "TimeEntryMaskedTextBox"
            };

            // The left margin of 25 indents the delay field under the pre-alarm checkbox.
            this.delayPanel = new CStackPanel
            {
                Margins = new NMargins(25, 0, 0 , 0)
            };
            this.delayHintLabel = new NLabel(Resources.SR.hh_mm_ss)
            {
                UserClass = "Hint"
            };

            this.delayPairBox = new NPairBox
                (this.delayMaskedTextBox, this.delayHintLabel)
            {
                BoxesRelation = ENPairBoxRelation.Furthest,
                Spacing = 5
            };

            // The order is caption, then the masked box paired with its hint, then the error
            // message below them.
            this.delayPanel.Add(this.delayLabel);
            this.delayPanel.Add(this.delayPairBox);       
            this.delayPanel.Add(this.delayTimeErrorMessageLabel);

            this.leftContentPanel.Add(this.doorContactPanel);
            this.leftContentPanel.Add(this.shuntSchedulePanel);
            this.leftContentPanel.Add(this.doorOpenReadingPanel);
            this.leftContentPanel.Add(this.doorUnlockReadingPanel);
            this.leftContentPanel.Add(this.unlockOnAccessDoorOpenPanel);
            this.leftContentPanel.Add(this.relockOnAccessPanel);

            // Each time panel's error label is added straight after it, so a conversion error
            // appears under the field it belongs to.
            this.rightContentPanel.Add(this.openTimePanel);
            this.rightContentPanel.Add(this.openTimeErrorMessageLabel);
            this.rightContentPanel.Add(this.extendedOpenTimePanel);
            this.rightContentPanel.Add(this.extendedOpenTimeErrorMessageLabel);

            // A local pair box is enough here because nothing reaches it later. Visibility is set
            // on the two panels it holds.
            var preAlarmPairBox = new NPairBox(this.preAlarmDoorOpenedTooLongPanel, this.delayPanel)
            {
                BoxesRelation = ENPairBoxRelation.Closest,
                Spacing = 5
            };

            this.rightContentPanel.Add(preAlarmPairBox);

            this.mainLayoutPanel.Add(this.leftContentPanel);
            this.mainLayoutPanel.Add(this.rightContentPanel);
        }

        /// <summary>
        /// Adds one item per input, in the order of Inputs, so a combo position matches the input's
        /// position in that list. If Inputs is null, the combo stays empty.
        /// </summary>
        private void InitializeInputContacts()
        {
            if (viewModel.Inputs != null)
            {
                foreach (var contact in this.viewModel.Inputs)
                {
                    var comboBoxItem = new NComboBoxItem(contact.Description);
                    this.doorContactComboBox.Items.Add(comboBoxItem);

                }
            }
        }

        /// <summary>
        /// Same pattern as for the inputs. Combo positions follow the order of Schedules, which the
        /// shunt schedule index binding depends on. If Schedules is null, no items are added.
        /// </summary>
        private void InitializeSchedules()
        {
            if (viewModel.Schedules != null)
            {
                foreach (var schedule in this.viewModel.Schedules)
                {
                    var comboBoxItem = new NComboBoxItem(schedule.Description);
                    this.shuntScheduleComboBox.Items.Add(comboBoxItem);

                }
            }
        }

        #endregion
    }
}
