/*
 * Wraps one IoSmart OSDP module item as an editable row and works like the plain OSDP reader row,
 * except for how it handles the serial number. The model keeps the serial as decimal text. The row
 * shows it as hex: initialization converts decimal to hex, and the setter stores only hex-only
 * text. Address and Doors must be set before a non-negative index is assigned, because the setters
 * index into them with ElementAt.
 */
namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers.Controls.OSDPioSmartReaders.OSDPioSmartReaderRow
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Text.RegularExpressions;
  using SmartService.Client.Business.Models.Controllers;
  using SmartService.Client.Business.Models.Doors;

  public class OSDPioSRdrRowViewModel : ViewModelBase
  {
    public OSDPioSRdrRowViewModel(ModuleIoSmartOSDPItemModel model)
    {
      ModuleOSDPIoSmartItemModel = model;
      IsVisible = true;
    }

    public ModuleIoSmartOSDPItemModel ModuleOSDPIoSmartItemModel { get; set; }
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

        if (value >= 0)
        {
          ModuleOSDPIoSmartItemModel.IoSmartOSDPReaderAddress = Address.ElementAt(value);
        }
        else
        {
          ModuleOSDPIoSmartItemModel.IoSmartOSDPReaderAddress = null;
        }
      }
    }

    public void InitializeAddressIndex()
    {
      // This gives 127 addresses, 0 through 126, and a stored address that is not among them gives
      // index -1, which sets the model address to null.
      Address = Enumerable.Range(0, 127);
      SelectedAddressIndex = Address.ToList().FindIndex(d => d == ModuleOSDPIoSmartItemModel.IoSmartOSDPReaderAddress);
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
          ModuleOSDPIoSmartItemModel.ReaderAssociatedDoorId = Doors.ElementAt(value).Id;
        }
        else
        {
          ModuleOSDPIoSmartItemModel.ReaderAssociatedDoorId = null;
        }
      }
    }

    public void InitializeDoorIndex()
    {
      // Indexes count positions in Doors, so a door missing from it gives -1 and clears the
      // model's door id.
      SelectedDoorIndex = Doors.ToList().FindIndex(d => d.Id == ModuleOSDPIoSmartItemModel.ReaderAssociatedDoorId);
    }

    #endregion
   
    #region OSDPio Reader SerialNumber

    public string OSDPioSmartReaderSerialNumber
    {
      get { return GetProperty<string>(); }
      set
      {
        // The pattern allows only hex digits in either case, so text such as "12G4" fails it.
        Regex hexValidator = new Regex(@"^[a-fA-F0-9]*$");
        // The row keeps the raw text even when it is rejected, so the displayed value and the
        // model can differ.
        SetProperty(value);
      
        if (value != string.Empty && value != null && hexValidator.IsMatch(value))
        {
          ModuleOSDPIoSmartItemModel.ReaderSerialNumber = value;
        }
        else
        {
          ModuleOSDPIoSmartItemModel.ReaderSerialNumber = null;
        }
      }
    }

    public void InitializeReaderSerialNumber()
    {
      var moduleReaderSerialNumber = ModuleOSDPIoSmartItemModel.ReaderSerialNumber;

      if (moduleReaderSerialNumber != string.Empty && moduleReaderSerialNumber != null)
      {
        // Convert.ToInt64 reads the stored serial as decimal and throws on non-numeric text, and
        // "X" formats the result as uppercase hex.
        moduleReaderSerialNumber = Convert.ToInt64(moduleReaderSerialNumber).ToString("X");
        // For example, "255" becomes "FF" and then "000000FF", which passes the hex check in the
        // setter and is written back to the model.
        moduleReaderSerialNumber = moduleReaderSerialNumber.PadLeft(8, '0');
      }

      OSDPioSmartReaderSerialNumber = moduleReaderSerialNumber;
    }
    #endregion


  }
}
