/*
 * Turns a door's access-level REST response into view-model state. Apply checks the base class's
 * error flags first, and only the success branch does any work, on the UI thread through
 * DispatcherHelper.SafeDispatch. That branch builds a DoorAccessLevelInfo for the model's current
 * door and fills each item's display name, schedule and floor-group choices from lists already
 * loaded on the model. It then publishes both the full info and a list without its first item, and
 * raises the change notification last so listeners see both values set.
 */
using System;
using System.Globalization;
using System.Linq;
using Indeed.Services;
using Indeed.Utils;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Helpers;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Configuration.AccessLevel;

namespace Renvenor.Entrapass.ViewModels.Commands.AccessLevel
{
    internal class HandleLoadAccessLevelByDoorResponseCommand : BaseResponseModelCommand<DoorAccessLevelDTO, AccessLevelViewModel>
    {
        internal HandleLoadAccessLevelByDoorResponseCommand(IRestResponse restResponse)
            : base(restResponse)
        {
        }

        public override void Apply(AccessLevelViewModel model)
        {
            // Standard errors and exception responses go to empty handlers, so the model is left
            // untouched and ReloadCompleted is not incremented in those cases.
            if (IsStandardError)
                HandleError();
            else if (IsExceptionResponse)
                HandleException();
            else
                HandleResponse(model);
        }

        private void HandleException()
        {
        }

        private void HandleError()
        {
        }

        private void HandleResponse(AccessLevelViewModel model)
        {
            DispatcherHelper.SafeDispatch(() =>
                {
                    // Incremented before the null check, so a successful but empty response still
                    // counts as a completed reload.
                    model.ReloadCompleted++;
                    if (Response != null)
                    {
                        // DoorId comes from the model's current door, not from the response;
                        // Convert.ToInt32 throws if that ID cannot be converted.
                        var accessLevel = new DoorAccessLevelInfo(Response)
                                              {
                                                  DoorId =
                                                      Convert.ToInt32(model.CurrentDoor.ID)
                                              };

                        accessLevel.AccessLevelItems.ForEach(item =>
                                                                 {
                                                                     LoadAuxiliaryProperties(model, item);
                                                                 });

                        // The list given to DoorAccessLevelItemInfoList skips index 0, which the
                        // inline comment names as the Always option. RemoveAt(0) throws if the
                        // response produced no items.
                        var BackupAccessLevelItems = new ItemsChangeObservableCollection<DoorAccessLevelItemInfo>();
                        BackupAccessLevelItems.AddRange(accessLevel.AccessLevelItems);
                        BackupAccessLevelItems.RemoveAt(0); //Remove Always Options

                        model.CurrentDoorAccessLevelInfo = accessLevel;
                        model.DoorAccessLevelItemInfoList = BackupAccessLevelItems;
                        model.NotifyCurrentAccessLevelChanged();
                    }
                });
        }

        /// <summary>
        /// Resolves an item's ids against lookup lists already on the model. Ids are compared as
        /// invariant-culture strings because the item's ids are strings, so schedule Id 3 matches
        /// "3" but not "03". Any id with no match leaves the name or info null.
        /// </summary>
        private static void LoadAuxiliaryProperties(AccessLevelViewModel model, DoorAccessLevelItemInfo item)
        {
            item.AccessLevelName = model.LightComponentOfAccessLevelList.Where(x => x.Id == item.AccessLevelID).Select(x => x.Description).FirstOrDefault();
            item.PossibleSchedules = model.SchedulesList;
            item.ScheduleInfo = model.SchedulesList.FirstOrDefault(s => s.Id.ToString(CultureInfo.InvariantCulture) == item.ScheduleID);
            item.PossibleFloorGroups = model.FloorGroupList;
            item.FloorGroupInfo = model.FloorGroupList.FirstOrDefault(f => f.ID.ToString(CultureInfo.InvariantCulture) == item.FloorGroupID);
        }
    }
}
