/*
 * Posts the given schedule DTO as a new one. State is set to Added, the XML goes to Schedules/0
 * with the session key, and the int read from the reply is wrapped as the result.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Schedules
{
    internal class CloneScheduleRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly ScheduleDTO schedule;

        internal CloneScheduleRestCommand(Guid sdKey, ScheduleDTO schedule)
        {
            this.sdKey = sdKey;
            this.schedule = schedule;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The request is identical to AddScheduleRestCommand's. Any copying or renaming has to
            // be done on the DTO by the caller before Execute, since nothing here changes it
            // besides State.
            schedule.State = "Added";
            var stream = SerializeWithoutNamespaces(schedule);
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("Schedules/0")
                .ContentType("application/xml")
                .Post(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(schedule),
                response => RestResponse.Wrap(DeserializeWithoutNamespaces<int, int>(response.Stream)));
        }
    }
}
