/*
 * Wraps one controller record from the service client for the list view; the model is set once at
 * construction and is read-only afterwards.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers
{
    public class ControllerListDetailViewModel : ViewModelBase
    {
        public ControllerListDetailViewModel(ControllerFieldModel model)
        {
            Model = model;
        }

        public ControllerFieldModel Model { get; }
    }
}
