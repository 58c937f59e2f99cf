/*
 * Handles one reply that carries a single access level, as part of a load counted against
 * LightComponentOfAccessLevelList. Apply routes errors and exceptions to their handlers and a good
 * reply to HandleResponse. On the dispatcher, HandleResponse counts the reply, builds an
 * AccessLevelInfo into AccessLevelInfoPreList and fills AllValid levels with one item per door.
 * Once the pre-list has one entry per light component, FillAccessInfoList sorts, filters and picks
 * the current level. ReloadCompleted and the pre-list live on the view model and are shared by
 * every reply of a load.
 */
using System.Globalization;
using System.Linq;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;
using Indeed.Utils;
using Renvenor.Entrapass.ViewModels.Configuration.AccessLevel;

namespace Renvenor.Entrapass.ViewModels.Commands.AccessLevel
{
    internal class HandleLoadAccessLevelByIdResponseCommand : BaseResponseModelCommand<AccessLevelDTO, AccessLevelViewModel>
    {
        #region Constructors

        internal HandleLoadAccessLevelByIdResponseCommand(IRestResponse restResponse)
            : base(restResponse)
        {
        }

        #endregion

        #region Overrides of BaseModelCommand<string,AccessLevelViewModel>

        /// <summary>
        /// Only a reply that is neither a standard error nor an exception reaches HandleResponse,
        /// so only such replies add to ReloadCompleted and the pre-list.
        /// </summary>
        public override void Apply(AccessLevelViewModel model)
        {
            if (this.IsStandardError)
                this.HandleError();
            else if (this.IsExceptionResponse)
                this.HandleException();
            else
                this.HandleResponse(model);
        }

        #endregion

        #region Methods

        private void HandleException()
        {
        }

        private void HandleError()
        {
        }

        private void HandleResponse(AccessLevelViewModel model)
        {
            // The replies come on their own threads, where SafeDispatch runs them; the counters and
            // lists are touched by one reply at a time.
            lock (model)
            DispatcherHelper.SafeDispatch(
                () =>
                    {
                        // Every reply that gets here is counted, including one with a null
                        // Response. IsBusy clears when the count reaches the light component
                        // count, for example on the fifth reply of five.
                        model.ReloadCompleted += 1;
                        if (model.ReloadCompleted == model.LightComponentOfAccessLevelList.Count)
                            model.IsBusy = false;
                        // A null Response is counted above but adds nothing to the pre-list.
                        if (Response == null) return;
                        var accessLevel = new AccessLevelInfo(Response, model.SelectedGatewaySiteInfo.IsGlobal);
                        // The name comes from the light component with the same Id. With no match,
                        // FirstOrDefault gives null.
                        accessLevel.Name = model.LightComponentOfAccessLevelList.Where(x => x.Id == accessLevel.Id).Select(x => x.Description).FirstOrDefault();
                        model.AccessLevelInfoPreList.Add(accessLevel);
                        if (accessLevel.AllValid)
                            FeedAccessLevelWithAllItems(accessLevel, model);
                        // The visible list is built only on the reply that brings the pre-list to
                        // the light component count, for example when the third level of three is
                        // stored.
                        if (model.AccessLevelInfoPreList.Count == model.LightComponentOfAccessLevelList.Count)
                            FillAccessInfoList(model);
                    });
        }

        /// <summary>
        /// Sorts the pre-list by PrimaryName, then copies it into AccessLevelInfoList, either whole
        /// or filtered by FilteringCriteria. After that it chooses CurrentAccessLevel and sets the
        /// list focus.
        /// </summary>
        private void FillAccessInfoList(AccessLevelViewModel model)
        {
            model.AccessLevelInfoPreList = model.AccessLevelInfoPreList.OrderBy(a => a.PrimaryName).ToList();

            if (model.AccessLevelInfoPreList != null && model.AccessLevelInfoPreList.Any())
            {
                if ((!string.IsNullOrWhiteSpace(model.FilteringCriteria)))
                {
                    // Matching ignores case because both sides go through ToUpper. For example,
                    // the criterion "door" keeps a level whose PrimaryName is "Main Door" or whose
                    // SecondaryName contains "DOOR".
                    model.AccessLevelInfoList = new System.Collections.ObjectModel.ObservableCollection<AccessLevelInfo>(model.AccessLevelInfoPreList.Where(y=>y.PrimaryName.ToUpper().Contains(model.FilteringCriteria.ToUpper()) || y.SecondaryName.ToUpper().Contains(model.FilteringCriteria.ToUpper())));
                }                    
                else                   
                {
                    model.AccessLevelInfoList = new System.Collections.ObjectModel.ObservableCollection<AccessLevelInfo>(model.AccessLevelInfoPreList);
                }
            }

            if (model.AccessLevelInfoList.Any())
            {
                // With no pending AutoSelectAccessLevelId, the first entry in sorted order becomes
                // current.
                if (string.IsNullOrEmpty(model.AutoSelectAccessLevelId))
                    model.CurrentAccessLevel = model.AccessLevelInfoList[0];
                else
                {
                    // "MAX" is replaced by the largest numeric Id among the listed levels. For
                    // example, Ids "2", "10" and "7" give "10", where a string comparison would
                    // have picked "7".
                    if (model.AutoSelectAccessLevelId == "MAX")
                        model.AutoSelectAccessLevelId =
                            model.AccessLevelInfoList.Max(o => int.Parse(o.Id)).ToString(CultureInfo.InvariantCulture);
                    // If no listed level has the requested Id, CurrentAccessLevel becomes null.
                    model.CurrentAccessLevel =
                        model.AccessLevelInfoList.FirstOrDefault(o => o.Id == model.AutoSelectAccessLevelId);
                }

                // Cleared after use, so a pending selection applies to a single rebuild.
                model.AutoSelectAccessLevelId = null;
                model.SetFocusList();
            }
        }

        /// <summary>
        /// Adds one item per door in the view model's door list, numbered from 1 in Description
        /// order. Each item takes the level's AllFloorGroup and AllSchedule values. For example,
        /// doors described "B" and "A" give "A" Id "1" and "B" Id "2".
        /// </summary>
        private void FeedAccessLevelWithAllItems(AccessLevelInfo accesslevel, AccessLevelViewModel model)
        {
            var id = 1;
            foreach (var door in model.DoorsList.OrderBy(d => d.Description))
            {
                var item = new AccessLevelItemInfo(model.SelectedGatewaySiteInfo.IsGlobal)
                {
                    DoorID = door.ID,
                    FloorGroupID = accesslevel.AllFloorGroup,
                    ScheduleID = accesslevel.AllSchedule,
                    Id = id.ToString(CultureInfo.InvariantCulture)
                };
                accesslevel.AccessLevelItems.Add(item);
                id++;
            }
        }

        #endregion
    }
}
