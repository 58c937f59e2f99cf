/*
 * Loads the door behind a graphic door object, then opens the schedule system selector dialog for
 * that door and returns the dialog's result as async data. The busy flag is set before the query
 * runs and is cleared when a door arrives, just before the dialog opens.
 */
namespace Renvenor.Entrapass.ViewModels.Operation.Maps
{
    using System;
    using System.Reactive.Linq;

    using Renvenor.Entrapass.Business.Queries.Doors;
    using Renvenor.Entrapass.Entities;
    using Renvenor.Entrapass.Framework;
    using Renvenor.Entrapass.Framework.Interfaces.Commands;
    using Renvenor.Entrapass.Framework.Services;
    using Renvenor.Entrapass.ViewModels.Commands;
    using Renvenor.Entrapass.ViewModels.Enums;
    using Renvenor.Entrapass.ViewModels.Operation.Doors;

    using Indeed;
    using Indeed.Services;

    public class SelectScheduleSystemCommand : IAsyncModelCommand<GraphicObjectDoorViewModel, WindowResultArgs>
    {
        public IAsyncData<WindowResultArgs> Apply(GraphicObjectDoorViewModel model)
        {
            model.IsBusy = true;

            // Convert.ToInt32 throws if the component ID can't be converted to an int.
            var query = new LoadDoorByIdQuery(Convert.ToInt32(model.AssociatedComponent.ID), model.RenvenorContext);
            return query.Execute()
                        .AttachErrorHandling(model)
                        .OfType<DoorDTO>()
                        .Cast<DoorDTO>()
                        .SelectMany(
                            (door) =>
                                {
                                    model.IsBusy = false;
                                    return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().ShowDialogWindow<ScheduleSystemSelectorViewModel>(WindowType.ScheduleSystemSelector, new ScheduleSystemSelectorViewModel(door, null), model.Owner, canResize: true);
                                }).AsAsyncData();
        }
    }
}
