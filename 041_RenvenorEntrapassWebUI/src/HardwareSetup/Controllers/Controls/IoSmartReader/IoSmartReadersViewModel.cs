/*
 * Holds the row view models for the I/O smart reader tab, built once from the controller's
 * ModuleItems. Only items with a non-blank ModuleSerialNumber become rows, and each row is offered
 * the controller's Enabled doors. IsAddButtonEnabled goes through GetProperty and SetProperty so
 * the control's one-way binding can follow it.
 */
using System.Collections.Generic;
using System.Linq;

using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.IoSmartReader
{
    public class IoSmartReadersViewModel : ViewModelBase
    {
        public IoSmartReadersViewModel(ControllerViewModel viewModel)
        {
            this.IoSmartReaderRowViewModelList = new List<IoSmartReaderRowViewModel>();
            viewModel.ControllerModel.ModuleItems.ForEach(m =>
            {
                if (!string.IsNullOrWhiteSpace(m.ModuleSerialNumber))
                {
                    var rvm = new IoSmartReaderRowViewModel(m)
                    {
                        Doors = viewModel.Doors.Where(x => x.State == StateType.Enabled)
                    };

                    this.IoSmartReaderRowViewModelList.Add(rvm);
                }
            });
        }

        /// <summary>
        /// The control adds and removes entries here directly while keeping ModuleItems in step.
        /// </summary>
        public IList<IoSmartReaderRowViewModel> IoSmartReaderRowViewModelList { get; set; }

        public bool IsAddButtonEnabled
        {
            get => this.GetProperty<bool>();
            set => this.SetProperty(value);
        }
    }
}
