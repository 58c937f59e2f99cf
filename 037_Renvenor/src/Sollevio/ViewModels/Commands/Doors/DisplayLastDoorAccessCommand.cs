/*
 * Runs the last-door-access business command for one door and access type. It turns the first data
 * row into newline-separated text, shows that text in an information dialog, and then clears the
 * model's busy flag.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Commands.Doors;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.Doors
{
    public class DisplayLastDoorAccessCommand : IModelCommand<ViewModelBase>
    {
        private readonly RenvenorContext renvenorContext;
        private readonly string doorId;
        private readonly DoorAccess doorAccessType;

        public DisplayLastDoorAccessCommand(RenvenorContext renvenorContext, string doorId, DoorAccess doorAccessType)
        {
            this.renvenorContext = renvenorContext;
            this.doorId = doorId;
            this.doorAccessType = doorAccessType;
        }

        public void Apply(ViewModelBase model)
        {
            // AttachErrorHandling covers errors raised by the business command itself. Errors
            // thrown later in the chain, such as First on an empty Items collection, reach only
            // the final error callback.
            new LastDoorAccessModelCommand(renvenorContext, doorId, doorAccessType).Execute()
                .AttachErrorHandling(model)
                .Cast<Entities.Arrays.ArrayOfSmartLinkDataRowDTO>()
                .Select(x => x.Items.First().Items.Select(line => line.Value.ElementAt(0).Value.ToString()).Aggregate((status1, status2) => status1 + "\n" + status2))
                .Do(status => 
                ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                        .ShowDialogWindow(WindowType.DialogWindow,
                        new DialogWindowViewModel(DialogWindowMode.Information,
                        status.IsNullOrEmpty() ? "DoorsView".GetResource("LastAccessStatusEmpty", "Text") : status,
                        "DoorsView".GetResource("LastAccessStatus", "Title"),
                        "DialogWindow".GetResource("OKButton", "Content"))
                ).SilentSubscribe())
                .Subscribe( _=> model.IsBusy = false ,
                            err => model.IsBusy = false
                );
        }
     }
}
