/*
 * Builds one editable row for a module that is either a smart reader or a keypad. The row has a
 * serial-number box, a door picker, a keypad checkbox, two terminal-usage pickers and a remove
 * button, each bound two-way to an IoSmartReaderRowViewModel or its ModuleItemModel. The
 * constructor first has the view model work out its initial door index and padded serial number,
 * then builds the widgets, then binds them, so the bindings start from prepared values. Each
 * widget is exposed as its own property so the owner can lay the row out, and removal is reported
 * through the Row_Removed event.
 */
using System;
using System.Collections.Generic;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.Text;
using Nevron.Nov.UI;
using Nevron.Nov.Graphics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.IoSmartReader
{
  public class IoSmartReaderRowControl: ControlBase
  {
    /// <summary>
    /// Holds the row's state; the bound widgets read from and write back to it, and through it to
    /// its ModuleItemModel.
    /// </summary>
    private readonly IoSmartReaderRowViewModel viewModel;
    private bool dataLoaded;
    private NColor primaryFill;
    private CTextBox serialNumberTextBox;
    private CErrorMessageLabel serialNumberErrorLabel;
    private NStackPanel serialNumberPanel;
    private CComboBox doorComboBox;
    private CErrorMessageLabel doorErrorLabel;
    private NStackPanel doorPanel;
    private CCheckbox keypadCheckBox;
    private NLabel terminalI1Label;
    private CComboBox terminalI1ComboBox;
    private NPairBox terminalI1PairBox;
    private NLabel terminalIo2Label;
    private CComboBox terminalIo2ComboBox;
    private NPairBox terminalIo2PairBox;
    private CLabelImageButton removeButton;

    public IoSmartReaderRowControl(IoSmartReaderRowViewModel viewModel)
    {
      this.viewModel = viewModel;
      // Doors must already be set on the view model here, because InitializeDoorIndex calls ToList
      // on it and a null Doors would throw.
      this.viewModel.InitializeDoorIndex();
      this.viewModel.InitializeReaderSerialNumber();
      this.InitializeComponents();
      this.SetBindings();
    }

    public int OwnerId
    {
      get
      {
        return this.viewModel.OwnerId;
      }
      set
      {
        this.viewModel.OwnerId = value;
      }
    }

    /// <summary>
    /// The row's parts are exposed one by one rather than as a single widget, so the caller decides
    /// where each one goes.
    /// </summary>
    public NWidget SerialNumberPanel
    {
      get
      {
        return this.serialNumberPanel;
      }
    }

    public NWidget DoorPanel
    {
      get
      {
        return this.doorPanel;
      }
    }

    public NWidget KeyPadCheckBox
    {
      get
      {
        return this.keypadCheckBox;
      }
    }

    public NWidget TerminalI1Panel
    {
      get
      {
        return this.terminalI1PairBox;
      }
    }

    public NWidget TerminalIo2Panel
    {
      get
      {
        return this.terminalIo2PairBox;
      }
    }

    public NWidget RemoveButton
    {
      get
      {
        return this.removeButton;
      }
    }

    private void SetBindings()
    {
      this.Binding<IoSmartReaderRowViewModel, string>(this.viewModel, m => m.IoSmartReaderSerialNumber).On<IoSmartReaderRowViewModel, CTextBox, string>(this.serialNumberTextBox, t => t.Text).ErrorMessage(this.serialNumberErrorLabel).TwoWay(true);
      // SelectedIndex is bound straight to the usage value, so an index only has meaning in the
      // order InitializeTerminalComboBoxes adds the items.
      this.Binding<ModuleItemModel, int?>(this.viewModel.ModuleItemModel, m => m.ModuleTerminal1Usage).On<ModuleItemModel, CComboBox, int>(this.terminalI1ComboBox, w => w.SelectedIndex).TwoWay(true);
      this.Binding<ModuleItemModel, int?>(this.viewModel.ModuleItemModel, m => m.ModuleTerminal2Usage).On<ModuleItemModel, CComboBox, int>(this.terminalIo2ComboBox, w => w.SelectedIndex).TwoWay(true);
      // The door index goes through CComboBoxIndexOffsetConverter before it reaches the combo box,
      // and door validation errors are shown in doorErrorLabel.
      this.Binding<IoSmartReaderRowViewModel, int>(this.viewModel, m => m.SelectedDoorIndex).On<IoSmartReaderRowViewModel, CComboBox, int>(this.doorComboBox, t => t.SelectedIndex).Converter(new CComboBoxIndexOffsetConverter(), false).ErrorMessage(this.doorErrorLabel).TwoWay(true);
      this.Binding<IoSmartReaderRowViewModel, bool>(this.viewModel, m => m.IsKeypad).On<IoSmartReaderRowViewModel, CCheckbox, bool>(this.keypadCheckBox, t => t.Checked).TwoWay(true);
      // Clicking remove only raises Row_Removed; the row does not take itself out of any layout.
      this.removeButton.Click += new Function<NEventArgs>(this.RemoveButton_Click);
    }

    private void RemoveButton_Click(NEventArgs arg)
    {
      // The handler is copied to a local first, so it can't turn null between the check and the
      // call; the sender passed on is this row, not the button.
      EventHandler<NEventArgs> row_removed = this.Row_Removed;
      if (row_removed == null)
        return;
      row_removed(this, arg);
    }

    public event EventHandler<NEventArgs> Row_Removed;

    public override NWidget GetWidget()
    {
      return null;
    }

    private void InitializeComponents()
    {
      this.InitializeSerialSection();
      this.InitializeDoorSection();
      this.InitializeKeyPadSection();
      this.InitializeTerminalSection();
      this.InitializeRemoveSection();
    }

    private void InitializeRemoveSection()
    {
      this.removeButton = CImageButton.CreateButton<CLabelImageButton>(ButtonActionType.Remove, "");
      this.removeButton.AddUserClass("Dark");
    }

    private void InitializeKeyPadSection()
    {
      this.keypadCheckBox = new CCheckbox();
    }

    private void InitializeDoorSection()
    {
      // Until a door is chosen, the empty combo box shows this hint.
      this.doorComboBox = new CComboBox()
      {
        Hint = SR.ChooseADoor
      };
      this.InitializeDoorComboBox();
      this.doorErrorLabel = new CErrorMessageLabel()
      {
        TextAlignment = ENContentAlignment.TopCenter
      };
      this.doorPanel = new NStackPanel()
      {
        Direction = ENHVDirection.LeftToRight,
        Tag = this.viewModel
      };
      this.doorPanel.Add(this.doorComboBox);
      this.doorPanel.Add(this.doorErrorLabel);
    }

    private void InitializeDoorComboBox()
    {
      // Items are added in the order of Doors and each one carries its DoorFieldModel in Tag, so
      // an item's position matches the index that SelectedDoorIndex uses in Doors.
      this.viewModel.Doors.ForEach<DoorFieldModel>(d =>
      {
        NComboBoxItemCollection items = this.doorComboBox.Items;
        NComboBoxItem doorItem = new NComboBoxItem(d.Description);
        doorItem.Tag = d;
        items.Add(doorItem);
      });
    }

    private void InitializeSerialSection()
    {
      // MaxLength 8 matches the eight digits that InitializeReaderSerialNumber pads the stored
      // value to.
      this.serialNumberTextBox = new CTextBox()
      {
        Required = true,
        HorizontalPlacement = Nevron.Nov.Layout.ENHorizontalPlacement.Left,
        Hint = "00000000",
        TextAlign = ENTextHorzAlign.Center,
        MaxLength = 8,
        MinWidth = 100.0,
        MaxWidth = 100.0
      };
      this.primaryFill = this.serialNumberTextBox.RequiredBackgroundFill.GetPrimaryColor();
      this.serialNumberErrorLabel = new CErrorMessageLabel();
      this.serialNumberPanel = new NStackPanel()
      {
        Direction = ENHVDirection.LeftToRight,
        Tag = this.viewModel
      };
      this.serialNumberPanel.Add(this.serialNumberTextBox);
      this.serialNumberPanel.Add(this.serialNumberErrorLabel);
    }

    private void InitializeTerminalSection()
    {
      this.terminalI1Label = new NLabel(SR.I1);
      this.terminalI1ComboBox = new CComboBox();
      this.terminalI1PairBox = new NPairBox()
      {
        BoxesRelation = ENPairBoxRelation.Box1AfterBox2,
        Box1 = this.terminalI1Label,
        Box2 = this.terminalI1ComboBox
      };
      this.terminalIo2Label = new NLabel(SR.I2O);
      this.terminalIo2ComboBox = new CComboBox();
      this.terminalIo2PairBox = new NPairBox()
      {
        BoxesRelation = ENPairBoxRelation.Box1AfterBox2,
        Box1 = this.terminalIo2Label,
        Box2 = this.terminalIo2ComboBox
      };
      this.InitializeTerminalComboBoxes();
    }

    private void InitializeTerminalComboBoxes()
    {
      // Items are added in the order EnumHelper.ToOrderedDictionary gives, so a usage value is
      // shown only if it equals its item's position in that list.
      EnumHelper.ToOrderedDictionary<ModuleTerminal1Usage>().ForEach<KeyValuePair<ModuleTerminal1Usage, string>>(t => this.terminalI1ComboBox.Items.Add(new NComboBoxItem(t.Value)));
      EnumHelper.ToOrderedDictionary<ModuleTerminal2Usage>().ForEach<KeyValuePair<ModuleTerminal2Usage, string>>(t => this.terminalIo2ComboBox.Items.Add(new NComboBoxItem(t.Value)));
    }
  }
}
