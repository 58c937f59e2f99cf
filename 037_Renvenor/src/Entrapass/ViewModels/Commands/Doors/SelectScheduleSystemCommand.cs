/*
 * Loads the first selected door by id, then opens the schedule system selector with that door and
 * the selected gateway site. The model is marked busy during the load, and the pipeline switches
 * to the dialog once the door DTO arrives. The dialog result is returned as async data.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Queries.Doors;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Operation.Doors;
using System;
using System.Linq;
using System.Reactive.Linq;

namespace Renvenor.Entrapass.ViewModels.Commands.Doors
{
    /// <summary>
    /// Select schedule system command
    /// </summary>
    public class SelectScheduleSystemCommand : IAsyncModelCommand<DoorsViewModel, WindowResultArgs>
    {
        /// <summary>
        /// Apply command
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public IAsyncData<WindowResultArgs> Apply(DoorsViewModel model)
        {
            // The busy flag is raised before the query starts and is cleared only in SelectMany,
            // that is, only when a door DTO comes through.
            model.IsBusy = true;

            // Firstly load selected door single properties
            return new LoadDoorByIdQuery(Convert.ToInt32(model.SelectedDoors.First().DoorInfo.ID), model.RenvenorContext)
                .Execute()
                .AttachErrorHandling(model, true)
                .OfType<Entities.DoorDTO>()
                .Cast<Entities.DoorDTO>()
                .SelectMany(door =>
                {          
                    // Busy is cleared before the dialog opens, so the doors view is not blocked
                    // while the selector is showing.
                    model.IsBusy = false;

                    // When the load is finished try to open ScheduleSystemSelectorViewModel
                    return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                        .ShowDialogWindow<ScheduleSystemSelectorViewModel>(
                        WindowType.ScheduleSystemSelector,
                        new ScheduleSystemSelectorViewModel(door, model.SelectedGatewaySiteInfo),
                        model.Owner);
                })
                .AsAsyncData();
        }
    }
}
