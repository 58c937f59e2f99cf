/*
 * Builds and runs the add/edit form for a scheduled action. The form has a naming row, a left
 * column with schedule fields and recurrence fields, and a right column that lists the selected
 * components. The constructors only build the widget tree. Created then loads the detail view
 * model, fills the combo boxes, component rows and time zones, and only after that wires the
 * bindings, commands and change tracking. Changing the action can clear the components after an
 * optional warning. The add button opens a component picker and copies its result back. Saving
 * pops the view with the id that SaveAsync returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ActionScheduler;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;
using Renvenor.Entrapass.Web.UI.Operation.ActionScheduler.ComponentWindow;

namespace Renvenor.Entrapass.Web.UI.Operation.ActionScheduler.DetailView
{
  public class ActionSchedulerDetailView : TabViewBase
  {
    /// <summary>
    /// The picker's view model. Its ComponentType and SelectedComponentList are copied from
    /// detailViewModel in Created and before each picker opening, and NeedToShowWarningWindow reads
    /// its ComponentType.
    /// </summary>
    private ActionSchedulerComponentViewModel componentViewModel;

    /// <summary>
    /// Holds the edited ActionSchedulerModel and the computed flags and texts that drive
    /// visibility, enabling and labels through the bindings.
    /// </summary>
    private ActionSchedulerDetailViewModel detailViewModel;
    private ActionSchedulerMetaDataViewModel metaDataViewModel;

    /// <summary>
    /// Action combo box index last accepted. Created and DoSwitch set it, and it is put back when
    /// the user cancels the switch warning.
    /// </summary>
    private int previousIndex;
    
    #region Controls

    /// <summary>
    /// Returned by GetCenterWidget; it holds the naming row and the two-column contentPanel.
    /// </summary>
    private NStackPanel mainPanel;
    /// <summary>
    /// Returned by GetTopWidget; it holds only the OK/Cancel pair.
    /// </summary>
    private NStackPanel topPanel;
    private NStackPanel namingControlPanel;
    private NStackPanel leftPanel;
    /// <summary>
    /// Rebuilt by CreateRightContent, which removes the previous instance before adding a new one.
    /// </summary>
    private NStackPanel rightPanel;
    private NStackPanel contentPanel;
    private NStackPanel leftTopPanel;
    private NStackPanel leftBottomPanel;
    /// <summary>
    /// Also replaced on each CreateRightContent call, so CreateComponentItems always fills the
    /// instance currently on screen.
    /// </summary>
    private NStackPanel componentPanel;
    private NStackPanel timeRowPanel;
    private NStackPanel dateBoxMainContainer;
    private NStackPanel datePanel;
    private NStackPanel delayPanel;
    private NStackPanel scheduleContentPanel;
    private NStackPanel recurrenceContentPanel;
    private NStackPanel componentContentPanel;
    private NStackPanel endTimeErrorPanel;
    private NStackPanel delayErrorPanel;
    private NStackPanel startDateTimeContainer;
    private NStackPanel endDateTimeContainer;
    /// <summary>
    /// Shown or hidden by the ComponentCountErrorVisibility binding; the add command also collapses
    /// it directly after a successful pick.
    /// </summary>
    private NStackPanel componentErrorContainer;

    private COkCancel oKCancelButton;

    private Controls.NamingControl.NamingControl namingControl;

    private CH3Label scheduleLabel;
    private CH3Label componentHeaderLabel;
    private CH3Label recurrenceLabel;

    private NLabel maskTextBoxHint;
    private NLabel actionLabel;
    private NLabel startDateTimeLabel;
    private NLabel endDateTimeLabel;
    private NLabel maskTextLabel;
    private NLabel tagLabel;
    private NLabel frequencyLabel;
    private NLabel counterLabel;
    private NLabel timeZoneLabel;
    private NLabel componentLabel;
    private NLabel addButtonLabel;

    private CErrorMessageLabel startTimeErrorLabel;
    private CErrorMessageLabel endTimeErrorLabel;
    private CErrorMessageLabel delayErrorLabel;
    private CErrorMessageLabel componentErrorLabel;

    private CComboBox actionComboBox;
    private CAutoCompleteComboBox tagComboBox;
    private CComboBox frequencyComboBox;
    private CComboBox timeZoneComboBox;

    private NPairBox actionPairBox;
    private NPairBox startDatePairBox;
    private NPairBox endDatePairBox;
    private NPairBox maskTextPairBox;
    private NPairBox tagPairBox;
    private NPairBox frequencyPairBox;
    private NPairBox counterPairBox;
    private NPairBox timeZonePairBox;
    private NPairBox maskTextHintPairBox;

    private CDateTimeBox endDateTimeBox;
    private CDateTimeBox startDateTimeBox;

    private CMaskedTextBox maskTextBox;

    private CCheckbox deleteWhenExpiredCheckBox;

    private CNumericUpDown counterNumbericUpDown;

    private CSecondaryButton addButton;

    #endregion
    #region Constructor

    /// <summary>
    ///   Creates a new instance of the <see cref="ActionSchedulerDetailView" /> class.
    /// </summary>
    public ActionSchedulerDetailView(
      ActionSchedulerMetaDataViewModel metaDataViewModel
      )
      : base(
        ViewNameHelper.CreateViewName(ViewTopSection.Operation, ViewSubSection.ActionScheduler, ViewOperation.Add))
    {
      this.metaDataViewModel = metaDataViewModel;

      componentViewModel = new ActionSchedulerComponentViewModel(metaDataViewModel);
      // Id 0 is passed for a new action; the edit constructor passes the selected id instead.
      detailViewModel = new ActionSchedulerDetailViewModel(0, metaDataViewModel);

      Title = SR.AddAction;
      // Must run before SetActionButtons, because InitializeHeader inside it creates
      // oKCancelButton.
      InitializeComponents();
      SetActionButtons(oKCancelButton);
    }

    /// <summary>
    ///   Creates a new instance of the <see cref="ActionSchedulerDetailView" /> class.
    /// </summary>
    public ActionSchedulerDetailView(int selectedActionSchedulerId,
      ActionSchedulerMetaDataViewModel metaDataViewModel)
      : base(
        ViewNameHelper.CreateViewName(ViewTopSection.Operation, ViewSubSection.ActionScheduler, ViewOperation.Add))
    {
      this.metaDataViewModel = metaDataViewModel;

      componentViewModel = new ActionSchedulerComponentViewModel(metaDataViewModel);
      detailViewModel = new ActionSchedulerDetailViewModel(selectedActionSchedulerId, metaDataViewModel);

      Title = SR.EditAction;
      InitializeComponents();
      SetActionButtons(oKCancelButton);
    }

    #endregion

    #region Overridden members

    /// <summary>
    /// The order matters. The component view model is seeded from the loaded data. Combo boxes are
    /// filled before the index bindings attach, so those bindings have items to select. Time zones
    /// are awaited before TimezoneSeletedItem is bound. Change tracking starts last, after all
    /// bound values are in place.
    /// </summary>
    public override async void Created()
    {
      
      try
      {
        IsBusy = true;
        await detailViewModel.LoadAsync(CancellationToken);
        // GetValueOrDefault yields the enum's default value when the loaded action has no device
        // component type.
        componentViewModel.ComponentType = detailViewModel.DeviceComponentType.GetValueOrDefault();
        componentViewModel.SelectedComponentList = detailViewModel.SelectedComponentList;

        InitializeComboBoxes();
        // Builds the component rows from the list that was just copied in from detailViewModel.
        CreateComponentItems();
        await InitializeTimeZonesComboBox();
        InitializeBindings();
        InitializeCommands();
        // Distinct drops repeated tags so each suggestion appears once in the autocomplete list.
        tagComboBox.InitAutoComplete(metaDataViewModel.ActionSchedulerTag.Distinct().ToArray());

        // Records the loaded action so a cancelled switch can return to it.
        previousIndex = actionComboBox.SelectedIndex;
        this.StartTrackingChanges<ActionSchedulerModel>(detailViewModel.ActionSchedulerModel);

        IsBusy = false;

        namingControl.PrimaryLanguage.Focus();
        // Places the caret at the field's own current position once the field has focus.
        namingControl.PrimaryLanguage.SetCaretPos(namingControl.PrimaryLanguage.CaretPos);
      }
      catch (OperationCanceledException)
      {
      }

    }

    #endregion
    /// <summary>
    /// Bindings target either detailViewModel, for computed or view-only values, or its
    /// ActionSchedulerModel, for the saved fields. ErrorMessage routes a validation message to a
    /// label, and ErrorAssociation marks the named label as belonging to the field.
    /// </summary>
    private void InitializeBindings()
    {
      Binding(detailViewModel, m => m.PrimaryName)
          .On(namingControl.PrimaryLanguage, t => t.Text)
          .ErrorMessage(namingControl.PrimaryLanguageErrorMessageLabel)
          .ErrorAssociation(namingControl.PrimaryLanguageLabel)
          .TwoWay();

      Binding(detailViewModel.ActionSchedulerModel, m => m.SecondaryName)
          .On(namingControl.SecondaryLanguage, t => t.Text)
          .TwoWay();


      Binding(detailViewModel.ActionSchedulerModel, m => m.DeleteWhenExpired)
          .On(deleteWhenExpiredCheckBox, t => t.Checked)
          .TwoWay();

      // Delay is a TimeSpan shown in hh:mm:ss form, which matches the 00:00:00 mask; for example,
      // 1 h 5 min 30 s appears as "01:05:30".
      Binding(detailViewModel.ActionSchedulerModel, m => m.Delay)
          .On(maskTextBox, t => t.Text)
          .Converter(new TimeSpanToStringConverter(@"hh\:mm\:ss"))
          .ErrorAssociation(maskTextLabel)
          .ErrorMessage(delayErrorLabel)
          .TwoWay();

      Binding(detailViewModel.ActionSchedulerModel, m => m.StartDate)
          .On(startDateTimeBox, t => t.SelectedDate)
          .ErrorAssociation(startDateTimeLabel)
          .ErrorMessage(startTimeErrorLabel)
          .TwoWay();

      Binding(detailViewModel.ActionSchedulerModel, m => m.EndDate)
          .On(endDateTimeBox, t => t.SelectedDate)
          .ErrorAssociation(endDateTimeLabel)
          .ErrorMessage(endTimeErrorLabel)
          .TwoWay();

      // The same flag drives endDatePairBox further down, so hiding the end date also hides its
      // error panel.
      Binding(detailViewModel, m => m.EndDatePairBoxVisibility)
          .On(endTimeErrorPanel, t => t.Visibility)
          .OneWay();

      // The same flag drives maskTextPairBox further down, so the delay field and its error panel
      // show and hide together.
      Binding(detailViewModel, m => m.MaskTextPairBoxVisibility)
          .On(delayErrorPanel, t => t.Visibility)
          .OneWay();

      Binding(detailViewModel, m => m.ScheduleActionSelectedIndex)
          .On(actionComboBox, t => t.SelectedIndex)
          .TwoWay();

      // frequencyComboBox starts with a "None" item added in InitializeMainContent, ahead of the
      // dictionary entries. The converter sits between that list index and
      // RecurringTypeSelectedIndex.
      Binding(detailViewModel, m => m.RecurringTypeSelectedIndex)
          .On(frequencyComboBox, t => t.SelectedIndex)
          .Converter(new CComboBoxIndexOffsetConverter())
          .TwoWay();

      // The counter is exchanged as the text of the up-down's inner text box; the control itself
      // limits the value to 1–99.
      Binding(detailViewModel, m => m.RecurringCount)
          .On(counterNumbericUpDown.TextBox, t => t.Text)
          .TwoWay();

      // EnableCounter enables both the pair box and the up-down control itself (next binding).
      Binding(detailViewModel, m => m.EnableCounter)
          .On(counterPairBox, t => t.Enabled)
          .OneWay();

      Binding(detailViewModel, m => m.EnableCounter)
          .On(counterNumbericUpDown, t => t.Enabled)
          .OneWay();

      Binding(detailViewModel.ActionSchedulerModel, m => m.GroupDescription)
          .On(tagComboBox, t => t.Text)
          .TwoWay();

      Binding(detailViewModel, m => m.EndDatePairBoxVisibility)
          .On(endDatePairBox, t => t.Visibility)
          .OneWay();

      Binding(detailViewModel, m => m.MaskTextPairBoxVisibility)
          .On(maskTextPairBox, t => t.Visibility)
          .OneWay();

      Binding(detailViewModel, m => m.EndDateTimeText)
          .On(endDateTimeLabel, t => t.Text)
          .OneWay();

      Binding(detailViewModel, m => m.MaskTextBoxLabelText)
          .On(maskTextLabel, t => t.Text)
          .OneWay();

      Binding(detailViewModel, m => m.StartDateTimeText)
          .On(startDateTimeLabel, t => t.Text)
          .OneWay();

      // Disabling leftBottomPanel disables the whole recurrence section at once: frequency,
      // counter and time zone.
      Binding(detailViewModel, m => m.EnableRecurrenceSection)
          .On(leftBottomPanel, t => t.Enabled)
          .OneWay();

      Binding(detailViewModel, m => m.ComponentCountErrorVisibility)
          .On(componentErrorContainer, t => t.Visibility)
          .OneWay();

      // Attached after InitializeTimeZonesComboBox has set TimezoneSeletedItem to the item
      // matching the model's zone, so that item shows as selected.
      Binding(detailViewModel, m => m.TimezoneSeletedItem)
          .On(timeZoneComboBox, t => t.SelectedItem)
          .TwoWay();

      Binding(detailViewModel, m => m.TimeZonePairBoxVisibility)
          .On(timeZonePairBox, t => t.Visibility)
          .OneWay();

    }
    /// <summary>
    /// Registered after the bindings, so the validator attached to the OK command works on fields
    /// that are already bound.
    /// </summary>
    private void InitializeCommands()
    {
      Command(detailViewModel, m => async () => await SaveClick())
          .ClickOn(oKCancelButton.OkButton)
          .Validate(new ActionSchedulerValidator());

      Command(detailViewModel, m => () =>
      {
        // Clears the busy state before leaving, then pops the view with Ignore and no result
        // value.
        IsBusy = false;
        Navigation.PopView(ENWindowResult.Ignore, null);
      })
          .ClickOn(oKCancelButton.CancelButton);

      // Every selection change in the action combo box runs the switch logic below.
      Command(detailViewModel, m => ActionComboBox_SelectedIndexChanged)
          .SelectedIndexChangedOn(actionComboBox);
    }

    /// <summary>
    /// If the current components conflict with the new action, the user is warned unless the
    /// warning was turned off. Cancel puts back previousIndex. Switch, or a hidden warning, clears
    /// the components. With no conflict, only the component type and previousIndex are updated. The
    /// component-count error is recomputed in every case.
    /// </summary>
    private void ActionComboBox_SelectedIndexChanged()
    {

      if (NeedToShowWarningWindow())
      {

        if (!ApplicationContext.Current.AppConfig.HideActionSchedulerSwitchWarning)
        {
          // The newly selected action's text is passed to the warning, together with the
          // incompatibility message.
          var currentComboBox = actionComboBox.SelectedItem;
          var show = ApplicationContext.Current.WindowManager.ShowWarningConfirmation(
            null, currentComboBox.Text,
            SR.ActionNotCompatibleWithSelectedComponents,
            SR.Switch, SR.Cancel,
            true, true);
          if (show.WindowResult == ENWindowResult.Cancel)
          {
            actionComboBox.SelectedIndex = previousIndex;
          }
          else
          {
            DoSwitch(true);
          }

          // The "don't show again" choice is saved whether the user switched or cancelled.
          if (show.Footer.DontShowAgainCheckBox.Checked)
          {
            ApplicationContext.Current.AppConfig.HideActionSchedulerSwitchWarning = true;
          }
        }
        else
        {
          DoSwitch(true);
        }
      }
      else
      {
        DoSwitch(false);
      }
      detailViewModel.CheckComponentCount();

    }

    /// <summary>
    /// SaveAsync returns the id that is passed back to the caller. If it throws, the finally block
    /// clears the busy state, the view stays open and the exception propagates.
    /// </summary>
    private async Task SaveClick()
    {
      IsBusy = true;

      try
      {
        var newCreatedActionSchedulerId = await detailViewModel.SaveAsync(CancellationToken);

        // Cleared before popping, so the saved state no longer counts as unsaved changes.
        ClearTrackingChanges();
        Navigation.PopView(ENWindowResult.OK, newCreatedActionSchedulerId);
      }
      finally
      {
        IsBusy = false;
      }
    }

    /// <summary>
    /// resetComponents is true only when a conflict was accepted; in that case the list and the
    /// add-button text are reset first.
    /// </summary>
    private void DoSwitch(bool resetComponents)
    {
      if (resetComponents)
      {
        ResetComponentList();
        detailViewModel.SetAddButtonText();
      }

      // Copies DeviceComponentType as it is before the next statement updates it for the new
      // action. The add command copies it again before opening the picker.
      componentViewModel.ComponentType = detailViewModel.DeviceComponentType.GetValueOrDefault();

      // Derives the component type that the newly selected action needs from the metadata.
      detailViewModel.DeviceComponentType =
        metaDataViewModel.GetActionComponentType(
          detailViewModel.ActionSchedulerModel.ScheduleAction.GetValueOrDefault());

      previousIndex = actionComboBox.SelectedIndex;
    }

    /// <summary>
    /// Clears the view model's list, then rebuilds the entire right column, including its binding
    /// and add command, on fresh controls.
    /// </summary>
    private void ResetComponentList()
    {
      detailViewModel.ResetComponentList();
      CreateRightContent();
    }

    /// <summary>
    /// Rebuilds every row from scratch. Each row is a description label plus a delete button whose
    /// Tag is the row's model. Restricted components get a disabled row and button, so they cannot
    /// be removed here.
    /// </summary>
    private void CreateComponentItems()
    {
      componentPanel.Clear();
      foreach (var componentModel in componentViewModel.SelectedComponentList)
      {
        var result = new NLabel(componentModel.Description)
        {
          Tooltip =  new CTooltip(componentModel.Description)
        };

        var deleteButton = new CIconButton(CResources.Image_Various_bin_normal_small_png)
        {
          Tag = componentModel,
          Enabled = !componentModel.Restricted
        };
        deleteButton.Click += DeleteButton_Click;

        var itemPanel = new NStackPanel
        {
          Direction =  ENHVDirection.LeftToRight,
          UserClass = "ActionSchedulerComponentPanel",
          Enabled = !componentModel.Restricted
        };
        itemPanel.Add(result);
        itemPanel.Add(deleteButton);
        componentPanel.Add(itemPanel);
      }
    }

    /// <summary>
    /// TargetNode is the delete button. Its parent row is detached from the list, and the model
    /// stored in the button's Tag is removed from detailViewModel.
    /// </summary>
    private void DeleteButton_Click(NEventArgs arg)
    {
      arg.TargetNode.ParentNode.RemoveFromParent();
      detailViewModel.RemoveComponent((ActionSchedulerComponentModel) arg.TargetNode.Tag);
    }

    /// <summary>
    /// Compares the component type the selected action needs with the type the picker currently
    /// holds. When the types differ, any selection is a conflict. When they match, only ExecuteTask
    /// with ActionTask is checked. Because selectedTasks is true whenever the picker list is
    /// non-null and detailViewModel's list is non-empty, any selection returns true in that case as
    /// well.
    /// </summary>
    public bool NeedToShowWarningWindow()
    {
      var action = detailViewModel.ActionSchedulerModel.ScheduleAction.GetValueOrDefault();
      var metaDataComponentType = metaDataViewModel.GetActionComponentType(action);
      var componentType = componentViewModel.ComponentType;

      if (metaDataComponentType == componentType)
      {
        if (action == ScheduleAction.ExecuteTask && componentType == ComponentType.ActionTask)
        {
          var selectedDevices =
            detailViewModel.SelectedComponentList.Any(q => q.KTTypes == KTTypes.LockRead || q.KTTypes == KTTypes.KeypadRead);

          var selectedTasks = componentViewModel.SelectedComponentList != null &&
                              detailViewModel.SelectedComponentList.Any();

          if (selectedDevices || selectedTasks)
            return true;
        }
      }
      else
      {
        if (componentViewModel.SelectedComponentList != null &&
            detailViewModel.SelectedComponentList.Any())
          return true;
      }

      return false;
    }

    #region Initialization

    public override NWidget GetCenterWidget()
    {
      return mainPanel;
    }

    public override NWidget GetTopWidget()
    {
      return topPanel;
    }

    /// <summary>
    /// Adds one item per time zone with its index in Tag. The item whose index equals the model's
    /// TimeZone becomes TimezoneSeletedItem; if none matches, that property is left unchanged.
    /// </summary>
    private async Task InitializeTimeZonesComboBox()
    {
      var allArming = await ApplicationContext.Current.TimeZoneService.GetListAsync(CancellationToken);

      foreach (var tz in allArming)
      {
        var item = new NComboBoxItem(tz.Name)
        {
          Tag = tz.Index
        };
        timeZoneComboBox.Items.Add(item);
        
        // Match by zone index, not name, because the model stores only the index.
        if (tz.Index == detailViewModel.ActionSchedulerModel.TimeZone)
        {
          detailViewModel.TimezoneSeletedItem = item;
        }
      }
    }

    /// <summary>
    /// Rebuilds the right column and appends it to contentPanel, after the left panel. The binding
    /// and the add command are registered again on the new controls each time this runs.
    /// </summary>
    private void CreateRightContent()
    {
      if (rightPanel != null)
        rightPanel.RemoveFromParent();

      rightPanel = new NStackPanel
      {
        UserClass = "ActionSchedulerVerticalSpacing15"
      };
      contentPanel.Add(rightPanel);

      componentHeaderLabel = new CH3Label(SR.Components)
      {
        UserClass = "ActionSchedulerSectionHeader"
      };
      componentHeaderLabel.AddUserClass("Separator");

      addButtonLabel = new NLabel();
      addButton = new CSecondaryButton(addButtonLabel)
      {
        HorizontalPlacement = ENHorizontalPlacement.Left
      };

      componentPanel = new NStackPanel
      {
        UserClass = "ActionSchedulerComponentContainer"
      };

      componentErrorContainer = new NStackPanel();
      componentErrorLabel = new CErrorMessageLabel();
      componentErrorContainer.Add(componentErrorLabel);

      componentContentPanel = new NStackPanel
      {
        UserClass = "ActionSchedulerContentContainer"
      };
      componentContentPanel.Add(componentPanel);
      componentContentPanel.Add(addButton);
      componentContentPanel.Add(componentErrorContainer);

      rightPanel.Add(componentHeaderLabel);
      rightPanel.Add(componentContentPanel);

      // AddButtonText sets the button caption, and its validation message goes to
      // componentErrorLabel below the list.
      Binding(detailViewModel, m => m.AddButtonText)
          .On(addButtonLabel, t => t.Text)
          .ErrorMessage(componentErrorLabel)
          .OneWay();

      // Copies the current state into the picker first and keeps a separate copy of the selection.
      // On OK the picker's selection is copied into a new list, the rows are rebuilt and the
      // caption is refreshed. Otherwise the earlier copy is put back. Either way the component
      // count is checked again.
      Command(detailViewModel, m => () =>
      {
        componentViewModel.ComponentType = detailViewModel.DeviceComponentType.GetValueOrDefault();
        componentViewModel.SelectedComponentList = detailViewModel.SelectedComponentList;
        var oldComponentList = new List<ActionSchedulerComponentModel>(componentViewModel.SelectedComponentList);
        // Clears the busy state before the modal picker opens.
        IsBusy = false;
        if (ComponentWindowView.Show(componentViewModel) == ENWindowResult.OK)
        {
          // Hidden directly here; the CheckComponentCount call below can show it again through its
          // binding.
          componentErrorContainer.Visibility = ENVisibility.Collapsed;

          detailViewModel.SelectedComponentList = componentViewModel.SelectedComponentList.ToList();
          detailViewModel.UpdateComponentList();
          CreateComponentItems();
          detailViewModel.SetAddButtonText();
        }
        else
        {
          detailViewModel.SelectedComponentList = oldComponentList;
        }

        detailViewModel.CheckComponentCount();
      })
          .ClickOn(addButton, true);
    }

    /// <summary>
    /// Header first, then main content, which creates contentPanel; CreateRightContent needs
    /// contentPanel to add the right column.
    /// </summary>
    private void InitializeComponents()
    {
      InitializeHeader();
      InitializeMainContent();
      CreateRightContent();
    }

    private void InitializeHeader()
    {
      topPanel = new NStackPanel
      {
        UserClass = "ActionSchedulerEditTopPanel"
      };

      // The OK button of the pair is labelled Save.
      oKCancelButton = new COkCancel(SR.Save);
      topPanel.Add(oKCancelButton);
    }

    /// <summary>
    /// contentPanel runs left to right, so leftPanel is added here and the right column is appended
    /// later by CreateRightContent.
    /// </summary>
    private void InitializeMainContent()
    {
      mainPanel = new NStackPanel()
      {
        UserClass = "ActionSchedulerEditMainContainer"
      };

      contentPanel = new NStackPanel
      {
        Direction = ENHVDirection.LeftToRight
      };

      namingControlPanel = new NStackPanel();
      namingControlPanel.AddUserClass("Dark");

      namingControl = CreateControl(() =>
        new Controls.NamingControl.NamingControl(ComponentType.ActionScheduler, ENHVDirection.LeftToRight)
        {
          ShowTitle = false,
        });
      namingControl.GetWidget().HorizontalPlacement = ENHorizontalPlacement.Left;
      namingControlPanel.Add(namingControl);

      leftPanel = new NStackPanel()
      {
        UserClass = "ActionSchedulerVerticalSpacing50"
      };

      leftTopPanel = new NStackPanel()
      {
        UserClass = "ActionSchedulerVerticalSpacing15"
      };

      scheduleLabel = new CH3Label(SR.Schedule)
      {
        UserClass = "ActionSchedulerSectionHeader"
      };
      scheduleLabel.AddUserClass("Separator");

      actionLabel = new NLabel(SR.Action);
      actionComboBox = new CComboBox
      {
        UserClass = "ActionSchedulerComboBox"
      };
      // Label sits above the combo box; most fields below follow this pattern.
      actionPairBox = new NPairBox(actionLabel, actionComboBox, ENPairBoxRelation.Box1AboveBox2)
      {
        UserClass = "ActionSchedulerPairBoxSpacing"
      };

      timeRowPanel = new NStackPanel()
      {
        UserClass = "ActionSchedulerHorizontalSpacing30",
        Direction = ENHVDirection.LeftToRight
      };

      startDateTimeLabel = new NLabel();
      startDateTimeBox = new CDateTimeBox
      {
        HasSeconds = false,
        HasClear = false,
      };
      startDatePairBox = new NPairBox(startDateTimeLabel, startDateTimeBox, ENPairBoxRelation.Box1AboveBox2)
      {
        UserClass = "ActionSchedulerPairBoxSpacing"
      };

      endDateTimeLabel = new NLabel();
      endDateTimeBox = new CDateTimeBox
      {
        HasSeconds = false,
        HasClear = false,
        HorizontalPlacement = ENHorizontalPlacement.Left,
      };
      endDatePairBox = new NPairBox(endDateTimeLabel, endDateTimeBox, ENPairBoxRelation.Box1AboveBox2)
      {
        UserClass = "ActionSchedulerPairBoxSpacing"
      };

      startTimeErrorLabel = new CErrorMessageLabel();

      endTimeErrorPanel = new NStackPanel();
      endTimeErrorLabel = new CErrorMessageLabel();
      endTimeErrorPanel.Add(endTimeErrorLabel);

      maskTextLabel = new NLabel();
      // The mask takes six digits in hh:mm:ss form, matching the converter's format string.
      maskTextBox = new CMaskedTextBox
      {
        Mask = @"00:00:00",
        UserClass = "ActionSchedulerMaskTextBox",
        HorizontalPlacement = ENHorizontalPlacement.Left
      };
      maskTextBoxHint = new NLabel(SR.hh_mm_ss)
      {
        UserClass = "Hint"
      };
      // Places the hh:mm:ss hint next to the masked box; this pair then sits under maskTextLabel.
      maskTextHintPairBox = new NPairBox(maskTextBox, maskTextBoxHint)
      {
        UserClass = "ActionSchedulerPairBoxSpacing"
      };

      maskTextPairBox = new NPairBox(maskTextLabel, maskTextHintPairBox, ENPairBoxRelation.Box1AboveBox2)
      {
        UserClass = "ActionSchedulerPairBoxSpacing"
      };

      delayErrorPanel = new NStackPanel();
      delayErrorLabel = new CErrorMessageLabel();
      delayErrorPanel.Add(delayErrorLabel);

      delayPanel = new NStackPanel()
      {
        UserClass = "ActionSchedulerVerticalSpacing5"
      };

      delayPanel.Add(maskTextPairBox);
      delayPanel.Add(delayErrorPanel);

      startDateTimeContainer = new NStackPanel()
      {
        UserClass = "ActionSchedulerVerticalSpacing5"
      };
      startDateTimeContainer.Add(startDatePairBox);
      startDateTimeContainer.Add(startTimeErrorLabel);

      endDateTimeContainer = new NStackPanel()
      {
        UserClass = "ActionSchedulerVerticalSpacing5"
      };
      endDateTimeContainer.Add(endDatePairBox);
      endDateTimeContainer.Add(endTimeErrorPanel);

      // Start and end date columns sit side by side, each with its own error label beneath.
      timeRowPanel.Add(startDateTimeContainer);
      timeRowPanel.Add(endDateTimeContainer);

      datePanel = new NStackPanel()
      {
        UserClass = "ActionSchedulerVerticalSpacing5"
      };

      datePanel.Add(timeRowPanel);

      dateBoxMainContainer = new NStackPanel()
      {
        Direction = ENHVDirection.LeftToRight
      };
      dateBoxMainContainer.Add(datePanel);
      // Delay sits to the right of the date row; bindings show either the end date or the delay.
      dateBoxMainContainer.Add(delayPanel);

      tagLabel = new NLabel(SR.Tag);
      tagComboBox = new CAutoCompleteComboBox
      {
        UserClass = "ActionSchedulerTagComboBox",
        MaxLength = 50
      };
      tagPairBox = new NPairBox(tagLabel, tagComboBox, ENPairBoxRelation.Box1AboveBox2)
      {
        UserClass = "ActionSchedulerPairBoxSpacing"
      };

      deleteWhenExpiredCheckBox = new CCheckbox(SR.DeleteActionWhenExpired);

      scheduleContentPanel = new NStackPanel
      {
        UserClass = "ActionSchedulerContentContainer"
      };

      scheduleContentPanel.Add(actionPairBox);
      scheduleContentPanel.Add(dateBoxMainContainer);
      scheduleContentPanel.Add(tagPairBox);
      scheduleContentPanel.Add(deleteWhenExpiredCheckBox);

      leftTopPanel.Add(scheduleLabel);
      leftTopPanel.Add(scheduleContentPanel);

      leftBottomPanel = new NStackPanel
      {
        UserClass = "ActionSchedulerBottomLeftContainer"
      };
      leftBottomPanel.AddUserClass("ActionSchedulerVerticalSpacing15");

      recurrenceLabel = new CH3Label(SR.Recurrence)
      {
        UserClass = "ActionSchedulerSectionHeader"
      };
      recurrenceLabel.AddUserClass("Separator");

      frequencyLabel = new NLabel(SR.Frequency);
      frequencyComboBox = new CComboBox
      {
        UserClass = "ActionSchedulerComboBox"
      };
      // Added before the dictionary entries, so "None" is always item 0 and recurring types start
      // at 1.
      frequencyComboBox.Items.Add(new NComboBoxItem(SR.None));

      frequencyPairBox = new NPairBox(frequencyLabel, frequencyComboBox, ENPairBoxRelation.Box1AboveBox2)
      {
        UserClass = "ActionSchedulerPairBoxSpacing"
      };

      counterLabel = new NLabel(SR.Counter);
      // Counter is restricted to 1 through 99.
      counterNumbericUpDown = new CNumericUpDown
      {
        UserClass = "ActionSchedulerCounter",
        Maximum = 99,
        Minimum = 1
      };
      counterPairBox = new NPairBox(counterLabel, counterNumbericUpDown, ENPairBoxRelation.Box1AboveBox2)
      {
        UserClass = "ActionSchedulerPairBoxSpacing"
      };

      timeZoneLabel = new NLabel(SR.TimeZone);
      timeZoneComboBox = new CComboBox
      {
        UserClass = "ActionSchedulerComboBox",
      };
      timeZonePairBox = new NPairBox(timeZoneLabel, timeZoneComboBox, ENPairBoxRelation.Box1AboveBox2)
      {
        UserClass = "ActionSchedulerPairBoxSpacing"
      };

      recurrenceContentPanel = new NStackPanel
      {
        UserClass = "ActionSchedulerContentContainer"
      };
      recurrenceContentPanel.Add(frequencyPairBox);
      recurrenceContentPanel.Add(counterPairBox);
      recurrenceContentPanel.Add(timeZonePairBox);

      leftBottomPanel.Add(recurrenceLabel);
      leftBottomPanel.Add(recurrenceContentPanel);

      leftPanel.Add(leftTopPanel);
      leftPanel.Add(leftBottomPanel);

      contentPanel.Add(leftPanel);

      mainPanel.Add(namingControlPanel);
      mainPanel.Add(contentPanel);

    }
    #endregion

    /// <summary>
    /// Each dictionary entry adds exactly one item, so item positions follow dictionary order even
    /// for relabelled entries. Must run after InitializeMainContent, because it appends after the
    /// "None" item created there.
    /// </summary>
    private void InitializeComboBoxes()
    {
      metaDataViewModel.RecurringTypeDictionary.ForEach(item =>
      {
        if (item.Key == RecurringType.Yearly)
        {
          frequencyComboBox.Items.Add(new NComboBoxItem(SR.Annually));
          // return only ends this entry's lambda; ForEach continues with the next entry.
          return;
        }

        frequencyComboBox.Items.Add(new NComboBoxItem(item.Value));
      });

      metaDataViewModel.ScheduleActionDictionary.ForEach(item =>
      {
        // ExecuteTaskSequence is shown under the ExecuteTask caption rather than its dictionary
        // text.
        if (item.Key == ScheduleAction.ExecuteTaskSequence)
        {
          actionComboBox.Items.Add(new NComboBoxItem(SR.ExecuteTask));
          return;
        }

        actionComboBox.Items.Add(new NComboBoxItem(item.Value));
      });
    }
  }
}
