/*
 * Saves changes to a schedule: the DTO is marked Modified, serialized to XML and PUT to
 * Schedules/{ID} with the session key, and the reply maps to RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Schedules
{
    internal class UpdateScheduleRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly ScheduleDTO schedule;

        internal UpdateScheduleRestCommand(Guid sdKey, ScheduleDTO schedule)
        {
            this.sdKey = sdKey;
            this.schedule = schedule;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // Set on the caller's DTO before serializing so the body carries Modified. The path is
            // built from schedule.ID, so the DTO must already hold the server's id.
            schedule.State = "Modified";
            var stream = SerializeWithoutNamespaces(schedule);
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Schedules/{0}", schedule.ID)
                .ContentType("application/xml")
                .Put(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(schedule),
                response => RestResponse.Empty);
        }
    }
}
