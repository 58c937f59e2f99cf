/*
 * Builds the list of IoSmart OSDP reader rows for one controller. It creates a row only for each
 * IoSmart module item that has a serial number with visible characters. Each row gets the
 * controller's enabled doors as its door choices. The rows are not initialized here, so their
 * address list, indexes and hex serial stay unset until their Initialize methods are called.
 */
namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers.Controls.OSDPioSmartReaders
{
  using System.Collections.Generic;
  using System.Linq;
  using SmartService.Client.Business.Models;
  using SmartService.Client.Business.Models.Controllers;
  using SmartService.Client.Business.Models.Doors;
  using OSDPioSmartReaderRow;
  using UI.HardwareSetup.Controllers.Views;

  public class OSDPioSmartReadersViewModel : ViewModelBase
  {
    public OSDPioSmartReadersViewModel(ControllerViewModel viewModel)
    {
      OSDPioSmartReaderRowViewModelList = new List<OSDPioSRdrRowViewModel>();
      viewModel.ControllerModel.ModuleIoSmartOSDPItems.ForEach(m =>
                                                              {

                                                                // A null, empty or whitespace-only serial means the
                                                                // item gets no row.
                                                                if (!string.IsNullOrWhiteSpace(m.ReaderSerialNumber))
                                                                 {
                                                                   // Where runs lazily, so each read of Doors filters
                                                                   // viewModel.Doors again, and the row's door indexes
                                                                   // count only enabled doors.
                                                                   OSDPioSmartReaderRowViewModelList.Add(new OSDPioSRdrRowViewModel(m)
                                                                                                         {
                                                                                                           Doors = viewModel.Doors.Where(x => x.State == StateType.Enabled)
                                                                                                         });
                                                                 }
                                                               });
    }

    public IList<OSDPioSRdrRowViewModel> OSDPioSmartReaderRowViewModelList { get; set; }

    public bool IsAddButtonEnabled
    {
      get { return GetProperty<bool>(); }
      set { SetProperty(value); }
    }
  }
}
