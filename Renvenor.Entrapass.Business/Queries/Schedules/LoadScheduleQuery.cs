/*
 * Wraps the schedule service's by-id call. The constructor keeps the schedule model and the
 * context. Execute builds a new DTO from the model and returns the service's asynchronous response
 * without ErrorsAsExceptions.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Interfaces.Queries;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Queries.Schedules
{
    /// <summary>
    /// Loads one schedule (ScheduleDTO, with its intervals) by its light component.
    /// </summary>
    public class LoadScheduleQuery : IAsyncQuery<RenvenorContext>
    {
        private readonly LightComponentOfScheduleInfo schedule;

        public LoadScheduleQuery(LightComponentOfScheduleInfo schedule, RenvenorContext context)
        {
            this.schedule = schedule;
            Context = context;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<IScheduleService>()
                .GetScheduleById(Context.Operator.SdKey, new LightComponentOfScheduleDTO { ID = schedule.ID, Description = schedule.Description });
        }
    }
}
