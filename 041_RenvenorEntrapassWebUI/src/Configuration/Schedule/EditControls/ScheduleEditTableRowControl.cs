/*
 * Builds one editable row of a schedule table for a single interval model and keeps the two in
 * sync. The constructor stores the model, appends it to the parent view model's interval list,
 * creates the widgets and then binds them, so controls exist before any binding refers to them.
 * Start and end times and the eleven day and holiday flags are bound two-way. The four preset
 * buttons forward their clicks to the parent view model, while the remove button raises this row's
 * own event for the owner to handle.
 */
using System;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Configuration.Schedule.EditControls
{
	public class ScheduleEditTableRowControl : ControlBase
	{
		/// <summary>
		/// Raised with this row as sender and null event args; it is invoked without a null check,
		/// so a handler must be attached before the remove button can be clicked.
		/// </summary>
		public event EventHandler RemoveClick;

		public ScheduleEditTableRowControl(ScheduleIntervalModel intervalModel, ScheduleEditTableViewModel parentViewModel)
		{

			ScheduleIntervalModel = intervalModel;
			// Adding the model here means every constructed row's interval is already in the
			// parent's collection, even before the row is displayed.
			parentViewModel.ScheduleIntervals.Add(intervalModel);
			// The model must be assigned first because the preset buttons store it in their Tag,
			// and components must exist before bindings attach to them.
			InitializeComponents();
			InitializeBindings(parentViewModel);
		}

		public bool CanDelete
		{
			// Reads false when the remove button has not been created yet, as well as when it is
			// hidden.
			get => removeButton?.Visibility == ENVisibility.Visible;
			set
			{
				if (removeButton != null)
				{
					// Uses Hidden rather than Collapsed, the value the error label uses, and
					// ignores the value entirely if the button is missing.
					removeButton.Visibility = value ? ENVisibility.Visible : ENVisibility.Hidden;
				}
			}
		}

		public ScheduleIntervalModel ScheduleIntervalModel { get; set; }

		private void InitializeBindings(ScheduleEditTableViewModel parentViewModel)
		{
			// Both time bindings report conversion or validation errors to the same shared message
			// label, while each marks its own caption label. The converter gets the escaped
			// TimeSpan format, so for example a start time of 8 hours 30 minutes is meant to
			// appear as "08:30".
			this.Binding(ScheduleIntervalModel, m => m.StartTime)
					.On(fromMaskBox, t => t.Text)
					.Converter(new TimeSpanToStringHHMMConverter(timeShortFormat))
					.TwoWay()
					.ErrorAssociation(fromLabel)
					.ErrorMessage(intervalErrorMessageLabel);

			this.Binding(ScheduleIntervalModel, m => m.EndTime)
					.On(toMaskBox, t => t.Text)
					.Converter(new TimeSpanToStringHHMMConverter(timeShortFormat))
					.TwoWay()
					.ErrorAssociation(toLabel)
					.ErrorMessage(intervalErrorMessageLabel);

			this.Binding(ScheduleIntervalModel, m => m.Monday)
					.On(mondayCheckBox, t => t.Checked)
					.TwoWay();

			this.Binding(ScheduleIntervalModel, m => m.Tuesday)
					.On(tuesdayCheckBox, t => t.Checked)
					.TwoWay();

			this.Binding(ScheduleIntervalModel, m => m.Wednesday)
					.On(wednesdayCheckBox, t => t.Checked)
					.TwoWay();

			this.Binding(ScheduleIntervalModel, m => m.Thursday)
					.On(thursdayCheckBox, t => t.Checked)
					.TwoWay();

			this.Binding(ScheduleIntervalModel, m => m.Friday)
					.On(fridayCheckBox, t => t.Checked)
					.TwoWay();

			this.Binding(ScheduleIntervalModel, m => m.Saturday)
					.On(saturdayCheckBox, t => t.Checked)
					.TwoWay();

			this.Binding(ScheduleIntervalModel, m => m.Sunday)
					.On(sundayCheckBox, t => t.Checked)
					.TwoWay();

			this.Binding(ScheduleIntervalModel, m => m.Holiday1)
					.On(holiday1CheckBox, t => t.Checked)
					.TwoWay();

			this.Binding(ScheduleIntervalModel, m => m.Holiday2)
					.On(holiday2CheckBox, t => t.Checked)
					.TwoWay();

			this.Binding(ScheduleIntervalModel, m => m.Holiday3)
					.On(holiday3CheckBox, t => t.Checked)
					.TwoWay();

			this.Binding(ScheduleIntervalModel, m => m.Holiday4)
								.On(holiday4CheckBox, t => t.Checked)
								.TwoWay();


			// These handlers belong to the parent view model and are shared by all rows; each
			// button's Tag carries this row's model, which gives a shared handler a way to tell
			// the rows apart.
			allButton.Click += parentViewModel.AllButton_Click;
			daysButton.Click += parentViewModel.DaysButton_Click;
			businessButton.Click += parentViewModel.BusinessButton_Click;
			noneButton.Click += parentViewModel.NoneButton_Click;

		}

		public override NWidget GetWidget()
		{
			// Returns the row built by InitializeComponents, so it is only meaningful after
			// construction completes.
			return tableRow;
		}

		private void RemoveButton_Click(NEventArgs arg)
		{
			RemoveClick.Invoke(this, null);
		}

		/// <summary>
		/// Lays three small symbol boxes side by side as the button's content, with the user
		/// classes choosing which boxes are coloured. The four presets use three, two, one and zero
		/// coloured boxes in the order all, days, business, none.
		/// </summary>
		private void CreateButtonSymbols(NButton symbolButton, string leftSymbolUserClass, string middleSymbolUserClass, string rightSymbolUserClass)
		{
			var leftSymbolBox = new NSymbolBox { UserClass = leftSymbolUserClass };
			var middleSymbolBox = new NSymbolBox { UserClass = middleSymbolUserClass };
			var rightSymbolBox = new NSymbolBox { UserClass = rightSymbolUserClass };
			var symbolPanel = new NStackPanel() { Direction = ENHVDirection.LeftToRight, HorizontalSpacing = 2.3 };
			symbolPanel.Add(leftSymbolBox);
			symbolPanel.Add(middleSymbolBox);
			symbolPanel.Add(rightSymbolBox);
			symbolButton.Content = symbolPanel;
		}

		private void InitializeComponents()
		{
			fromLabel = new NLabel(SR.From);
			// The "00:00" mask with a '0' prompt character makes an empty box show as 00:00
			// instead of blanks.
			fromMaskBox = new CMaskedTextBox() { Mask = "00:00", PromptChar = '0', TextAlign = ENTextHorzAlign.Center };
			toLabel = new NLabel(SR.To);
			toMaskBox = new CMaskedTextBox() { Mask = "00:00", PromptChar = '0', TextAlign = ENTextHorzAlign.Center };
			// Starts collapsed; it is the error target for both time bindings.
			intervalErrorMessageLabel = new CErrorMessageLabel() { Visibility = ENVisibility.Collapsed };
			
			allButton = new NButton { Tag = ScheduleIntervalModel };
			CreateButtonSymbols(allButton, "ScheduleSymbolButtonColor", "ScheduleSymbolButtonColor", "ScheduleSymbolButtonColor");
			daysButton = new NButton { Tag = ScheduleIntervalModel };
			CreateButtonSymbols(daysButton, "ScheduleSymbolButtonColor", "ScheduleSymbolButtonColor", "ScheduleSymbolButtonNoColor");
			businessButton = new NButton { Tag = ScheduleIntervalModel };
			CreateButtonSymbols(businessButton, "ScheduleSymbolButtonColor", "ScheduleSymbolButtonNoColor", "ScheduleSymbolButtonNoColor");
			noneButton = new NButton { Tag = ScheduleIntervalModel };
			CreateButtonSymbols(noneButton, "ScheduleSymbolButtonNoColor", "ScheduleSymbolButtonNoColor", "ScheduleSymbolButtonNoColor");

			mondayCheckBox = new NCheckBox();
			tuesdayCheckBox = new NCheckBox();
			wednesdayCheckBox = new NCheckBox();
			thursdayCheckBox = new NCheckBox();
			fridayCheckBox = new NCheckBox();
			saturdayCheckBox = new NCheckBox();
			sundayCheckBox = new NCheckBox();
			holiday1CheckBox = new NCheckBox();
			holiday2CheckBox = new NCheckBox();
			holiday3CheckBox = new NCheckBox();
			holiday4CheckBox = new NCheckBox();

			intervalPanelWithError = new NStackPanel { Direction = ENHVDirection.TopToBottom, VerticalSpacing = 5 };
			buttonPanel = new NStackPanel() { Direction = ENHVDirection.LeftToRight, HorizontalSpacing = 6, UserClass = "ScheduleSymbolButton" };
			fromPairBox = new NPairBox(fromLabel, fromMaskBox, ENPairBoxRelation.Box1AfterBox2) { UserClass = "ScheduleTablePairBox" };
			toPairBox = new NPairBox(toLabel, toMaskBox, ENPairBoxRelation.Box1AfterBox2) { UserClass = "ScheduleTablePairBox" };
			intervalPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, HorizontalSpacing = 10 };
			// The delete button gets an empty caption and is wired to this row's click handler,
			// which re-raises the click as RemoveClick.
			removeButton = CImageButton.CreateButton<CLabelImageButton>(ButtonActionType.DELETE, "");
			removeButton.Click += RemoveButton_Click;

			intervalPanel.Add(fromPairBox);
			intervalPanel.Add(toPairBox);
			intervalPanelWithError.Add(intervalPanel);
			intervalPanelWithError.Add(intervalErrorMessageLabel);
            buttonPanel.Add(allButton);
			buttonPanel.Add(daysButton);
			buttonPanel.Add(businessButton);
			buttonPanel.Add(noneButton);

			// The row's cells, in order: the time panel with its error label, the preset buttons,
			// Monday to Sunday, the four holiday flags and the remove button, fourteen cells in
			// all.
			tableRow = new CTableRow(intervalPanelWithError, buttonPanel, mondayCheckBox, tuesdayCheckBox,
					wednesdayCheckBox, thursdayCheckBox, fridayCheckBox, saturdayCheckBox, sundayCheckBox,
					holiday1CheckBox, holiday2CheckBox, holiday3CheckBox, holiday4CheckBox,removeButton);
		}

		private NStackPanel intervalPanel;
		private NStackPanel buttonPanel;
		private NStackPanel intervalPanelWithError;
		private NLabel fromLabel;
		private NLabel toLabel;

		private CMaskedTextBox fromMaskBox;
		private CMaskedTextBox toMaskBox;

		private CErrorMessageLabel intervalErrorMessageLabel;
		private CTableRow tableRow;

		/// <summary>
		/// Assigned by a field initializer, which runs before the constructor body, so the value is
		/// ready when the bindings are made. The backslash escapes the colon, as TimeSpan custom
		/// formats require.
		/// </summary>
		private readonly string timeShortFormat = "hh\\:mm";

		private NButton allButton;
		private NButton daysButton;
		private NButton businessButton;
		private NButton noneButton;

		private NCheckBox mondayCheckBox;
		private NCheckBox tuesdayCheckBox;
		private NCheckBox wednesdayCheckBox;
		private NCheckBox thursdayCheckBox;
		private NCheckBox fridayCheckBox;
		private NCheckBox saturdayCheckBox;
		private NCheckBox sundayCheckBox;
		private NCheckBox holiday1CheckBox;
		private NCheckBox holiday2CheckBox;
		private NCheckBox holiday3CheckBox;
		private NCheckBox holiday4CheckBox;

		private NPairBox fromPairBox;
		private NPairBox toPairBox;
		private CLabelImageButton removeButton;
	}
}
