/*
 * Queries the enrollment of one controller by MAC address, filters and joins its status lines, and
 * shows them in an information dialog. The dialog's title, button and empty-case text come from
 * FullStatusInformationWindow resources. The caller gets only a Unit signal once the dialog result
 * arrives.
 */
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Queries.Enrollment;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.Enrollment
{

    public class GetEnrollmentFullStatusCommand: IAsyncModelCommand<ViewModelBase,Unit>
    {

        private readonly string _macAddress;

        public GetEnrollmentFullStatusCommand(string controllerMacAddress)
        {
            _macAddress = controllerMacAddress;
        }

        public IAsyncData<Unit> Apply(ViewModelBase model)
        {
            return new GetEnrollmentQuery(model.RenvenorContext, _macAddress)
                .Execute()
                .AttachErrorHandling (model)
                .SelectMany(enrollment =>
                {
                    // Drops every status line containing the case-sensitive substring RAM; for
                    // example, "Online", "RAM 40%" and "Door OK" leave "Online" and "Door OK",
                    // joined as "Online\nDoor OK".
                    var lines = enrollment.Status.Where(s => !s.Contains("RAM")).ToList();
                    // The Any check is needed because Aggregate throws on an empty sequence, so an
                    // empty or fully filtered status shows the NoData resource instead.
                    string status = lines.Any()
                            ? lines.Aggregate((status1, status2) => status1 + "\n" + status2)
                            : "FullStatusInformationWindow".GetResource("Dialog", "NoData");

                    return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                        .ShowDialogWindow(WindowType.DialogWindow,
                        new DialogWindowViewModel( DialogWindowMode.Information, status, "FullStatusInformationWindow".GetResource("Dialog", "Title"),"FullStatusInformationWindow".GetResource("Dialog", "Button")));
                })
                .SelectUnit()
                .AsAsyncData();
        }
    }
}
