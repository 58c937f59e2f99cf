/*
 * Wraps one OSDP module item as an editable row and turns list positions and text back into values
 * on that item. Each index setter maps a position in its option sequence to a model value. Each
 * Initialize method finds the model's current value in that sequence and assigns it back through
 * the same setter. Address and Doors must be set before a non-negative index is assigned, because
 * the setters index into them with ElementAt.
 */
namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers.Controls.OSDPReader
{
  using System.Collections.Generic;
  using System.Linq;
  using SmartService.Client.Business.Models.Controllers;
  using SmartService.Client.Business.Models.Doors;

  public class OSDPReaderRowViewModel : ViewModelBase
  {
    public OSDPReaderRowViewModel(ModuleOSDPItemModel model)
    {
      ModuleOSDPItemModel = model;
      IsVisible = true;
    }

    public ModuleOSDPItemModel ModuleOSDPItemModel { get; set; }
    public int OwnerId { get; set; }

    public bool IsVisible
    {
      get { return GetProperty<bool>(); }
      set { SetProperty(value); }
    }

    #region OSDP Reader Address

    public IEnumerable<int> Address { get; set; }

    public int SelectedAddressIndex
    {
      get { return GetProperty<int>(); }
      set
      {
        SetProperty(value);

        // Any negative index, including the -1 that FindIndex gives when nothing matches, clears
        // the model's address.
        if (value >= 0)
        {
          ModuleOSDPItemModel.OSDPReaderAddress = Address.ElementAt(value);
        }
        else
        {
          ModuleOSDPItemModel.OSDPReaderAddress = null;
        }
      }
    }

    public void InitializeAddressIndex()
    {
      // Range(0, 127) yields 127 addresses, 0 through 126, so a stored address outside that span
      // finds no match and is cleared.
      Address = Enumerable.Range(0, 127);
      SelectedAddressIndex = Address.ToList().FindIndex(d => d == ModuleOSDPItemModel.OSDPReaderAddress);
    }

    #endregion

    #region Associated Door

    public IEnumerable<DoorFieldModel> Doors { get; set; }

    public int SelectedDoorIndex
    {
      get { return GetProperty<int>(); }
      set
      {
        SetProperty(value);

        if (value >= 0)
        {
          ModuleOSDPItemModel.ReaderAssociatedDoorId = Doors.ElementAt(value).Id;
        }
        else
        {
          ModuleOSDPItemModel.ReaderAssociatedDoorId = null;
        }
      }
    }

    public void InitializeDoorIndex()
    {
      // A stored door that is not in Doors, such as one filtered out as disabled, gives -1, and
      // the model's door id is set to null.
      SelectedDoorIndex = Doors.ToList().FindIndex(d => d.Id == ModuleOSDPItemModel.ReaderAssociatedDoorId);
    }

    #endregion 

    #region OSDP Reader SerialNumber

    public string OSDPReaderSerialNumber
    {
      get { return GetProperty<string>(); }
      set
      {
        SetProperty(value);

        // Empty or null text is saved as null instead of an empty string.
        if (value != string.Empty && value != null)
        {
          ModuleOSDPItemModel.ReaderSerialNumber = value;
        }
        else
        {
          ModuleOSDPItemModel.ReaderSerialNumber = null;
        }

      }
    }

    public void InitializeReaderSerialNumber()
    {
      var moduleReaderSerialNumber = ModuleOSDPItemModel.ReaderSerialNumber;

      if (moduleReaderSerialNumber != string.Empty && moduleReaderSerialNumber != null)
      {
        // A short serial is zero-padded to ten characters, so "12345" becomes "0000012345", and
        // the padded value is written back to the model through the setter.
        if (moduleReaderSerialNumber.Length < 10)
        {
          moduleReaderSerialNumber = moduleReaderSerialNumber.PadLeft(10, '0');
        }
      }

      OSDPReaderSerialNumber = moduleReaderSerialNumber;
    }
    #endregion



  }
}
