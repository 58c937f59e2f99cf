/*
 * Builds the list of OSDP reader rows for one controller. It creates a row only for each module
 * item whose serial number has visible characters. Every row is given the controller's enabled
 * doors as its door choices. The constructor does not call the rows' Initialize methods, so their
 * Address and selections stay unset until those methods run.
 */
namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers.Controls.OSDPReaders
{
  using System.Collections.Generic;
  using System.Linq;
  using SmartService.Client.Business.Models;
  using SmartService.Client.Business.Models.Controllers;
  using SmartService.Client.Business.Models.Doors;
  using OSDPReader;
  using UI.HardwareSetup.Controllers.Views;

  public class OSDPReadersViewModel : ViewModelBase
  {
    public OSDPReadersViewModel(ControllerViewModel viewModel)
    {
      OSDPReaderRowViewModelList = new List<OSDPReaderRowViewModel>();
      viewModel.ControllerModel.ModuleOSDPItems.ForEach(m =>
                                                        {
                                                          // Items with a null, empty or whitespace-only serial
                                                          // get no row.
                                                          if (!string.IsNullOrWhiteSpace(m.ReaderSerialNumber))
                                                          {
                                                            // The Where filter is deferred, so each time the row
                                                            // reads Doors it filters viewModel.Doors again, and
                                                            // the row's door indexes count only enabled doors.
                                                            OSDPReaderRowViewModelList.Add(new OSDPReaderRowViewModel(m)
                                                                                           {
                                                                                             Doors = viewModel.Doors.Where(x => x.State == StateType.Enabled)
                                                                                           });
                                                          }
                                                        });
    }

    public IList<OSDPReaderRowViewModel> OSDPReaderRowViewModelList { get; set; }

    public bool IsAddButtonEnabled
    {
      get { return GetProperty<bool>(); }
      set { SetProperty(value); }
    }
  }
}
