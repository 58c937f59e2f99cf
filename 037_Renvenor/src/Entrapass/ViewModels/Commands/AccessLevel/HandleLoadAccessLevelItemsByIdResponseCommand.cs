/*
 * Merges one access level, loaded by id, into the model's existing CurrentAccessLevel. Standard
 * errors and exception responses reach empty handlers; on success the work runs through
 * DispatcherHelper.SafeDispatch. An AccessLevelInfo is built using the selected gateway site's
 * IsGlobal flag. Its values are then copied onto the existing CurrentAccessLevel object rather
 * than replacing it, and LoadAccessLevelItems runs last.
 */
using System;
using Indeed.Services;
using Indeed.Utils;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Configuration.AccessLevel;

namespace Renvenor.Entrapass.ViewModels.Commands.AccessLevel
{
    internal class HandleLoadAccessLevelItemsByIdResponseCommand : BaseResponseModelCommand<AccessLevelDTO, AccessLevelViewModel>
    {
        internal HandleLoadAccessLevelItemsByIdResponseCommand(IRestResponse restResponse)
            : base(restResponse)
        {
        }

        public override void Apply(AccessLevelViewModel model)
        {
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
                    if (Response != null)
                    {
                        if (Response != null)
                        {
                            var accessLevel = new AccessLevelInfo(Response, model.SelectedGatewaySiteInfo.IsGlobal);

                            // AllSchedule and AllFloorGroup are overwritten only when non-empty,
                            // so an empty value keeps what CurrentAccessLevel already holds. The
                            // names and AllValid are always overwritten.
                            if (!String.IsNullOrEmpty(accessLevel.AllSchedule))
                            {
                                model.CurrentAccessLevel.AllSchedule = accessLevel.AllSchedule;
                            }
                            if (!String.IsNullOrEmpty(accessLevel.AllFloorGroup))
                            {
                                model.CurrentAccessLevel.AllFloorGroup = accessLevel.AllFloorGroup;
                            }
                            model.CurrentAccessLevel.PrimaryName = accessLevel.PrimaryName;
                            model.CurrentAccessLevel.SecondaryName = accessLevel.SecondaryName;
                            model.CurrentAccessLevel.AllValid = accessLevel.AllValid;
                            // Items are appended to whatever the collection already contains; this
                            // command does not clear it first.
                            model.CurrentAccessLevel.AccessLevelItems.AddRange(accessLevel.AccessLevelItems);
                            // Called after the merge so it works on the newly added items.
                            model.LoadAccessLevelItems();
                        }
                    }
                });
        }
    }
}
