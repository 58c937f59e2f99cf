/*
 * Rebuilds an access level's schedule list from a REST response of light schedule components. Each
 * component starts its own LoadScheduleQuery, and the query results are merged into one stream.
 * Every result that is a ScheduleDTO is wrapped in a ScheduleInfo and appended to SchedulesList,
 * followed by a change notification for that property.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using Indeed;
using Indeed.Utils;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Schedules;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Configuration.AccessLevel;

namespace Renvenor.Entrapass.ViewModels.Commands.AccessLevel
{
    internal class HandleLoadSchedulesCommand : BaseResponseModelCommand<ArrayOfLightComponentOfSchedule, AccessLevelViewModel>
    {
        internal HandleLoadSchedulesCommand(IRestResponse restResponse) : base(restResponse)
        {
        }

        public override void Apply(AccessLevelViewModel model)
        {
            // The list is emptied before the null check, so a response with no items leaves
            // SchedulesList empty instead of keeping the earlier schedules.
            model.SchedulesList.Clear();
            if (Response.Items == null)
                return;
            // Merge emits results in the order the queries finish, not in the order of
            // Response.Items, so additions can arrive in any order.
            Response.Items.Select(lightComponentOfScheduleDto =>
            {
                var loadScheduleQuery = new LoadScheduleQuery(new LightComponentOfScheduleInfo(lightComponentOfScheduleDto), model.RenvenorContext);
                return loadScheduleQuery.Execute();
            })
            .Merge()
            .Where(sch => sch is ScheduleDTO)
                .Subscribe(response =>
                               DispatcherHelper.SafeDispatch(() =>
                               {
                                   model.SchedulesList.Add(new ScheduleInfo((ScheduleDTO)response));
                                   model.SchedulesList.OrderBy(sch => sch.PrimaryName);
                                   model.NotifyPropertyChanged("SchedulesList");
                               }));
        }
    }
}
