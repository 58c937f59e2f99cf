/*
 * Wraps one ModuleItemModel for an editable reader row and writes each edit back into it. The
 * serial number is padded to eight digits on load and stored as null when empty. The door is held
 * as an index into Doors and stored as that door's Id. The keypad flag is derived from ModuleType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.IoSmartReader
{
  public class IoSmartReaderRowViewModel : ViewModelBase
  {
    public IoSmartReaderRowViewModel(ModuleItemModel model)
    {
      this.ModuleItemModel = model;
      this.IsVisible = true;
    }

    public ModuleItemModel ModuleItemModel { get; set; }

    public int OwnerId { get; set; }

    public bool IsVisible
    {
      get
      {
        return this.GetProperty<bool>(nameof (IsVisible));
      }
      set
      {
        this.SetProperty<bool>(value, nameof (IsVisible));
      }
    }

    public bool IsKeypad
    {
      get
      {
        this.GetProperty<bool>(nameof (IsKeypad));
        int? moduleType = this.ModuleItemModel.ModuleType;
        if (!moduleType.HasValue)
          return false;
        // The getter reads ModuleType rather than the stored flag: no type gives false, and any
        // type other than SmartReader gives true.
        return moduleType.Value != (int) ModuleType.SmartReader;
      }
      set
      {
        this.SetProperty<bool>(value, nameof (IsKeypad));
        this.ModuleItemModel.ModuleType = value ? (int) ModuleType.Keypad : (int) ModuleType.SmartReader;
      }
    }

    public IEnumerable<DoorFieldModel> Doors { get; set; }

    public int SelectedDoorIndex
    {
      get
      {
        return this.GetProperty<int>(nameof (SelectedDoorIndex));
      }
      set
      {
        this.SetProperty<int>(value, nameof (SelectedDoorIndex));
        // A negative index, such as the -1 from InitializeDoorIndex when nothing matches, clears
        // the associated door; any other index must lie inside Doors, or ElementAt throws.
        if (value >= 0)
          this.ModuleItemModel.ModuleAssociatedDoorId = this.Doors.ElementAt<DoorFieldModel>(value).Id;
        else
          this.ModuleItemModel.ModuleAssociatedDoorId = null;
      }
    }

    public string IoSmartReaderSerialNumber
    {
      get
      {
        return this.GetProperty<string>(nameof (IoSmartReaderSerialNumber));
      }
      set
      {
        this.SetProperty<string>(value, nameof (IoSmartReaderSerialNumber));
        if (value != string.Empty && value != null)
          this.ModuleItemModel.ModuleSerialNumber = value;
        else
          this.ModuleItemModel.ModuleSerialNumber = null;
      }
    }

    public void InitializeReaderSerialNumber()
    {
      string serialNumber = this.ModuleItemModel.ModuleSerialNumber;
      // Only non-empty values shorter than eight characters are padded, so "123" becomes
      // "00000123", while null, empty or already-long values pass through unchanged.
      if (serialNumber != string.Empty && serialNumber != null && serialNumber.Length < 8)
        serialNumber = serialNumber.PadLeft(8, '0');
      this.IoSmartReaderSerialNumber = serialNumber;
    }

    public void InitializeDoorIndex()
    {
      // FindIndex gives -1 when no door matches or no door is associated; with door Ids [5, 9] and
      // associated Id 9 it gives 1, and the setter then writes Id 9 back.
      this.SelectedDoorIndex = this.Doors.ToList<DoorFieldModel>().FindIndex(d =>
      {
        int id = d.Id;
        int? associatedDoorId = this.ModuleItemModel.ModuleAssociatedDoorId;
        int valueOrDefault = associatedDoorId.GetValueOrDefault();
        return id == valueOrDefault & associatedDoorId.HasValue;
      });
    }
  }
}
