/*
 * Opens the access level details dialog in edit mode. Apply delegates setup to
 * MakeDetailsViewModel and passes the view model's Owner to the window service.
 * MakeDetailsViewModel wraps the current level's DTO after DeepCopy in a new AccessLevelInfo. It
 * also passes on the schedules, floor groups, site and visibility flag, and fills each item's
 * door, schedule and floor group from the view model's lists.
 */
using System.Linq;
using System.Globalization;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Indeed.Services;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.ViewModels.Configuration.AccessLevel;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.AccessLevel
{
    internal class EditAccessLevelModelCommand : IAsyncModelCommand<AccessLevelViewModel, WindowResultArgs>
    {
        public Indeed.IAsyncData<WindowResultArgs> Apply(AccessLevelViewModel model)
        {
            return
                ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().ShowDialogWindow<AccessLevelDetailsViewModel>(WindowType.AccessLevelDetails, MakeDetailsViewModel(model), model.Owner);
        }

        private static AccessLevelDetailsViewModel MakeDetailsViewModel(AccessLevelViewModel model)
        {
            var accessLevelDetailsViewModel = new AccessLevelDetailsViewModel
            {
                WindowMode = ChildWindowMode.Edit,
                HelpKey = "EditAccessLevelWindow",
                SchedulesList = model.SchedulesList,
                CurrentGatewaySiteInfo = model.SelectedGatewaySiteInfo,
                FloorGroupList = model.FloorGroupList,
                IsVisibleFloorGroupItems = model.IsVisibleFloorGroupItems,
                CurrentAccessLevel =
                    new AccessLevelInfo(model.CurrentAccessLevel.DTO.DeepCopy<AccessLevelDTO>(), model.SelectedGatewaySiteInfo.IsGlobal)
            };

            accessLevelDetailsViewModel.CurrentAccessLevel.AccessLevelItems.ForEach(
                    a => a.DoorInfo = model.DoorsList.FirstOrDefault(d => d.ID == a.DoorID));
            // ScheduleID is compared with the schedule Id formatted by InvariantCulture, so the
            // match does not depend on the current culture's number format. An unmatched item gets
            // null.
            accessLevelDetailsViewModel.CurrentAccessLevel.AccessLevelItems.ForEach(
                a =>
                a.ScheduleInfo = model.SchedulesList.FirstOrDefault(s => s.Id.ToString(CultureInfo.InvariantCulture) == a.ScheduleID));
            accessLevelDetailsViewModel.CurrentAccessLevel.AccessLevelItems.ForEach(
                    a =>
                    a.FloorGroup = model.FloorGroupList.FirstOrDefault(f => f.ID == a.FloorGroupID));
			// Runs only after all three lookups have filled DoorInfo, ScheduleInfo and FloorGroup,
			// as the last step before the view model is handed to the dialog.
			accessLevelDetailsViewModel.CurrentAccessLevel.RollBackChanges();
            return accessLevelDetailsViewModel;
        }
    }
}
