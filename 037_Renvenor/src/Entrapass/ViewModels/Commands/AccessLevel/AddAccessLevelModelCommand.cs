/*
 * Opens the access level details dialog in add mode, seeded with a new access level for the
 * selected gateway site. The command is built with an array of templates. Apply turns them into
 * the new level through FeedNewAccessLevel. It then hands that level, along with the view model's
 * schedules, floor groups, site, visibility flag and owner, to the window service resolved from
 * the service provider. The caller gets back the asynchronous window result from ShowDialogWindow.
 */
using System.Globalization;
using System.Linq;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.Entities;
using Indeed.Services;
using Renvenor.Entrapass.ViewModels.Configuration.AccessLevel;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.AccessLevel
{
    internal class AddAccessLevelModelCommand : IAsyncModelCommand<AccessLevelViewModel, WindowResultArgs>
    {
        /// <summary>
        /// Set once in the constructor. Each template becomes one item of the access level that
        /// Apply builds, in array order.
        /// </summary>
        private readonly AccessLevelTemplateInfo[] templates;

        public AddAccessLevelModelCommand(AccessLevelTemplateInfo[] templates)
        {
            this.templates = templates;
        }

        public Indeed.IAsyncData<WindowResultArgs> Apply(AccessLevelViewModel model)
        {
            // FeedNewAccessLevel runs while the dialog view model is being initialised, so the
            // dialog opens with a level that already holds one item per template.
            return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().ShowDialogWindow<AccessLevelDetailsViewModel>(WindowType.AccessLevelDetails,
                                                                                      new AccessLevelDetailsViewModel
                                                                                          {
                                                                                              CurrentAccessLevel = FeedNewAccessLevel(model, templates),
                                                                                              WindowMode = ChildWindowMode.Add,
                                                                                              HelpKey = "AddAccessLevelWindow",
                                                                                              SchedulesList = model.SchedulesList,
                                                                                              CurrentGatewaySiteInfo = model.SelectedGatewaySiteInfo,
                                                                                              FloorGroupList = model.FloorGroupList,
                                                                                              IsVisibleFloorGroupItems = model.IsVisibleFloorGroupItems 
                                                                                          },
                                                                                       model.Owner);
        }

        /// <summary>
        /// Builds an unsaved level for the selected site with AllValid false. It gets one item per
        /// template, numbered from 1 as invariant-culture strings. Each item takes the template's
        /// DoorId and IsExtendedSchedule, with floor group and schedule both set to "0". Example:
        /// three templates give items with Id "1", "2" and "3".
        /// </summary>
        private AccessLevelInfo FeedNewAccessLevel(AccessLevelViewModel model, AccessLevelTemplateInfo[] templates)
        {
            var newAccesslevel = new AccessLevelInfo(model.SelectedGatewaySiteInfo.IsGlobal)
                                     {
                                         GatewaySiteId = model.SelectedGatewaySiteInfo.Id,
                                         AllValid = false
                                     };
            //auto add all of doors
            var id = 1;
            // An empty template array gives an access level with no items.
            foreach (var alt in templates)
            {
                newAccesslevel.AccessLevelItems.Add(new AccessLevelItemInfo(model.SelectedGatewaySiteInfo.IsGlobal)
                {
                    DoorID = alt.DoorId,
                    FloorGroupID = "0",
                    ScheduleID = "0",
                    Id = id.ToString(CultureInfo.InvariantCulture),
                    AllowExtendedSchedule = alt.IsExtendedSchedule
                });
                id++;
            }
            // Door details are attached after the loop by matching DoorID against the view model's
            // door list. An item whose door is not in that list gets the null that FirstOrDefault
            // returns.
            newAccesslevel.AccessLevelItems.ForEach(
                    a => a.DoorInfo = model.DoorsList.FirstOrDefault(d => d.ID == a.DoorID));
            return newAccesslevel;
        }
    }
}
