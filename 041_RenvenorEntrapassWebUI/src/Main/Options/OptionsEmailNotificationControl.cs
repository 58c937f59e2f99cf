/*
 * Shows and edits email notification settings: a multiline recipients box, a schedule picker and a
 * Save button, all bound to a view model. The constructor builds the widget tree. Created then
 * loads data, sets bindings, hooks handlers, fills the combo box and starts change tracking, in
 * that order. Users on a non-zero active account, or with view-only email rights, get disabled
 * inputs over an empty model. Combo box items carry schedule ids in their Tag, and saving passes
 * the tracked View to the view model.
 */
using System;
using System.Threading.Tasks;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Main.Options;

public class OptionsEmailNotificationControl : ControlBase
{
	/// <summary>
	/// Created before InitializeControl runs, because the save button is built around it and
	/// SetBindings later casts the button content back to NLabel.
	/// </summary>
	private NLabel saveLabel;

	private OptionsEmailNotificationControlViewModel viewModel;

	private NStackPanel emailNotificationStackPanel;

	private CH1Label emailTitle;

	private CH5Label recipientsLabel;

	private NLabel recipientsTextLabel;

	private CH5Label scheduleLabel;

	private CTextBox emailsTextBox;

	private NStackPanel scheduleAndSaveStackPanel;

	private CComboBox scheduleComboBox;

	private NButton saveButton;

	public NButton SaveButton => saveButton;

	public OptionsEmailNotificationControl()
	{
		saveLabel = new NLabel(SR.Save);
		viewModel = new OptionsEmailNotificationControlViewModel();
		InitializeControl();
	}

	public override NWidget GetWidget()
	{
		return emailNotificationStackPanel;
	}

	public override async void Created()
	{
		base.Created();
		// On the read-only path no data is loaded. A fresh empty model still gives the email
		// binding and change tracking an object to work on.
		if (ApplicationContext.Current.OperatorService.Workspaces.ActiveAccount != 0 || ApplicationContext.Current.SmartService.Operator.EmailNotification == AccessSimpleRights.View)
		{
			viewModel.IsControlEnabled = false;
			viewModel.SaveButtonEnabled = false;
			viewModel.EmailsModel = new ScheduleEmailNotificationModel();
		}
		else
		{
			await viewModel.LoadData(default(System.Threading.CancellationToken));
			// If loading leaves EmailsModel null, an empty model is put in its place so the
			// binding and tracking below never receive null.
			viewModel.EmailsModel ??= new ScheduleEmailNotificationModel();
		}
		// Bindings come after the model is settled because the email binding reads
		// viewModel.EmailsModel at this moment. Replacing that model later would leave the text
		// box bound to the old instance.
		SetBindings();
		emailsTextBox.Changed += EmailsTextBox_Changed;
		scheduleComboBox.Changed += ScheduleComboBox_Changed;
		if (viewModel.SchedulesModel != null)
		{
			foreach (ScheduleFieldModel item in viewModel.SchedulesModel)
			{
				scheduleComboBox.Items.Add(new NComboBoxItem(item.Description)
				{
					Tag = item.Id
				});
			}
			// Selects the item whose Tag equals the stored schedule id. Setting the selection can
			// raise Changed, so Save is forced off again right after.
			scheduleComboBox.SelectedIndex = scheduleComboBox.IndexOfItemWithTag(viewModel.EmailsModel.FKEmailNotificationSchedule);
			viewModel.SaveButtonEnabled = false;
		}
		// Called last, so the initial text, items and selection are already in place before
		// tracking begins.
		View.StartTrackingChanges(viewModel.EmailsModel);
	}

	private void ScheduleComboBox_Changed(NEventArgs arg)
	{
		// Enables Save while View reports the tracked model dirty, and disables it otherwise.
		if (View.IsDirty)
		{
			viewModel.EnableSaveButton();
		}
		else
		{
			viewModel.DisableSaveButton();
		}
	}

	private void EmailsTextBox_Changed(NEventArgs arg)
	{
		// Only ever enables Save. Unlike the schedule handler, a clean state after typing leaves
		// the button as it is.
		if (View.IsDirty)
		{
			viewModel.EnableSaveButton();
		}
	}

	private void SetBindings()
	{
		this.Binding<OptionsEmailNotificationControlViewModel, bool>(viewModel, (OptionsEmailNotificationControlViewModel m) => m.SaveButtonEnabled).On(saveButton, (NButton b) => b.Enabled)
			.OneWay();
		this.Binding<OptionsEmailNotificationControlViewModel, string>(viewModel, (OptionsEmailNotificationControlViewModel m) => m.SaveButtonLabel).On((NLabel)saveButton.Content, (NLabel b) => b.Text)
			.OneWay();
		this.Binding<OptionsEmailNotificationControlViewModel, NComboBoxItem>(viewModel, (OptionsEmailNotificationControlViewModel m) => m.SelectedSchedule).On(scheduleComboBox, (CComboBox c) => c.SelectedItem)
			.TwoWay();
		// Two-way, so typed recipients are written straight into EmailsModel.EmailNotification,
		// the model whose changes are tracked.
		this.Binding<ScheduleEmailNotificationModel, string>(viewModel.EmailsModel, (ScheduleEmailNotificationModel m) => m.EmailNotification).On(emailsTextBox, (CTextBox t) => t.Text)
			.TwoWay();
		this.Binding<OptionsEmailNotificationControlViewModel, bool>(viewModel, (OptionsEmailNotificationControlViewModel m) => m.IsControlEnabled).On(emailsTextBox, (CTextBox t) => t.Enabled)
			.OneWay();
		this.Binding<OptionsEmailNotificationControlViewModel, bool>(viewModel, (OptionsEmailNotificationControlViewModel m) => m.IsControlEnabled).On(scheduleComboBox, (CComboBox t) => t.Enabled)
			.OneWay();
		this.Command<OptionsEmailNotificationControlViewModel>(viewModel, (OptionsEmailNotificationControlViewModel m) => async delegate
		{
			await Save_Click();
		}).ClickOn(saveButton);
	}

	private async Task Save_Click()
	{
		await viewModel.Save(View);
	}

	private void InitializeControl()
	{
		emailTitle = new CH1Label(SR.EmailNotification)
		{
			UserClass = "Separator"
		};
		recipientsLabel = new CH5Label(SR.Recipients);
		recipientsTextLabel = new NLabel(SR.RecipientsText)
		{
			UserClass = "OptionsDarkgreyText"
		};
		emailsTextBox = new CTextBox
		{
			Multiline = true,
			AcceptsEnter = true,
			UserClass = "OptionsEmailTextBox",
			MaxLength = OptionsEmailNotificationControlViewModel.MaxEmailFieldLength
		};
		scheduleLabel = new CH5Label(SR.Schedule);
		scheduleComboBox = new CComboBox
		{
			Hint = SR.SelectAScheduleElipisis
		};
		saveButton = new NButton(saveLabel)
		{
			HorizontalPlacement = ENHorizontalPlacement.Right
		};
		// Places the combo box and the Save button side by side at fixed sizes, 60 units apart.
		scheduleAndSaveStackPanel = new NStackPanel
		{
			Direction = ENHVDirection.LeftToRight,
			FillMode = ENStackFillMode.Fixed,
			UniformWidths = ENUniformSize.None,
			HorizontalSpacing = 60.0
		};
		scheduleAndSaveStackPanel.Add(scheduleComboBox);
		scheduleAndSaveStackPanel.Add(saveButton);
		// Root widget returned by GetWidget. The title sits above a column holding the recipients
		// text, the email box, the schedule label and the schedule/save row.
		emailNotificationStackPanel = new NStackPanel
		{
			UserClass = "OptionsMainContainer",
			Padding = new NMargins(30.0, 30.0, 0.0, 0.0)
		};
		NStackPanel recipientsStackPanel = new NStackPanel();
		recipientsStackPanel.Add(recipientsLabel);
		recipientsStackPanel.Add(recipientsTextLabel);
		NStackPanel emailContentStackPanel = new NStackPanel();
		emailContentStackPanel.Add(recipientsStackPanel);
		emailContentStackPanel.Add(emailsTextBox);
		emailContentStackPanel.Add(scheduleLabel);
		emailContentStackPanel.Add(scheduleAndSaveStackPanel);
		emailNotificationStackPanel.Add(emailTitle);
		emailNotificationStackPanel.Add(emailContentStackPanel);
	}
}
