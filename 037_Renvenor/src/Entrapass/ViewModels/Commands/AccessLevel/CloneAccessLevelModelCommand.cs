/*
 * Opens the access level details dialog in clone mode for the view model's current access level.
 * Apply builds a new AccessLevelInfo from the current level's DTO after DeepCopy, tied to the
 * selected gateway site. It then fills each item's door, schedule and floor group from the view
 * model's lists. Finally it shows the dialog with the same lists, site, visibility flag and owner,
 * and returns the asynchronous window result.
 */
using System.Globalization;
using System.Linq;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.Business.Models;
using Indeed.Services;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.ViewModels.Configuration.AccessLevel;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.AccessLevel
{
    internal class CloneAccessLevelModelCommand : IAsyncModelCommand<AccessLevelViewModel, WindowResultArgs>
    {
        public Indeed.IAsyncData<WindowResultArgs> Apply(AccessLevelViewModel model)
        {
            // GatewaySiteId and AllValid are set in the object initializer, which runs after the
            // constructor, so they replace whatever the source DTO carried.
            var newAccesslevel = new AccessLevelInfo(model.CurrentAccessLevel.DTO.DeepCopy<AccessLevelDTO>(), model.SelectedGatewaySiteInfo.IsGlobal)
                                     {
                                         GatewaySiteId = model.SelectedGatewaySiteInfo.Id,
                                         AllValid = false
                                     };
            //fill the doors & schedules of clone
            newAccesslevel.AccessLevelItems.ForEach(
                    a => a.DoorInfo = model.DoorsList.FirstOrDefault(d => d.ID == a.DoorID));
            // Schedules are matched by formatting each schedule's numeric Id as an
            // invariant-culture string and comparing it with the item's ScheduleID string. For
            // example, Id 12 matches "12" but not "012". An item with no match gets null
            // ScheduleInfo.
            newAccesslevel.AccessLevelItems.ForEach(
                    a =>
                    a.ScheduleInfo =
                    model.SchedulesList.FirstOrDefault(s => s.Id.ToString(CultureInfo.InvariantCulture) == a.ScheduleID));
            // Floor groups are compared by ID directly, and an unmatched item gets null
            // FloorGroup.
            newAccesslevel.AccessLevelItems.ForEach(
                    a =>
                    a.FloorGroup =
                    model.FloorGroupList.FirstOrDefault(f => f.ID == a.FloorGroupID));

            return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().ShowDialogWindow<AccessLevelDetailsViewModel>(WindowType.AccessLevelDetails,
                                                                                      new AccessLevelDetailsViewModel
                                                                                          {
                                                                                              CurrentAccessLevel = newAccesslevel,
                                                                                              WindowMode = ChildWindowMode.Clone,
                                                                                              HelpKey = "CloneAccessLevelWindow",
                                                                                              SchedulesList = model.SchedulesList,
                                                                                              CurrentGatewaySiteInfo = model.SelectedGatewaySiteInfo,
                                                                                              FloorGroupList=model.FloorGroupList,
                                                                                              IsVisibleFloorGroupItems = model.IsVisibleFloorGroupItems 
                                                                                          },
                                                                                       model.Owner);
        }
    }
}
