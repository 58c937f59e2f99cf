/*
 * Fetches the controller list from the application's controller service and wraps each record in a
 * detail view model for display.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.UI.Helpers;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers
{
    public class ControllerListViewModel : ViewModelBase
    {
        public ControllerListViewModel()
        {
        }

        public async Task<IEnumerable<ControllerListDetailViewModel>> GetListAsync(CancellationToken cancellationToken)
        {
            // Select is lazy, so the wrappers are created each time the result is enumerated, not
            // when this task completes.
            return (await ApplicationContext.Current.ControllerService.GetListAsync(cancellationToken)).Select(controller => new ControllerListDetailViewModel(controller));
        }
    }

}
