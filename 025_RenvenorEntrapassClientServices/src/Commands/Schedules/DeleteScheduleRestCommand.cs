/*
 * Deletes one schedule by sending DELETE to Schedules/{scheduleId} with the session key and no
 * body, and maps the reply to RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Schedules
{
    internal class DeleteScheduleRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string scheduleId;

        internal DeleteScheduleRestCommand(Guid sdKey, string scheduleId)
        {
            this.sdKey = sdKey;
            this.scheduleId = scheduleId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The id is a string placed in the path as is, so "3" gives Schedules/3; it is not
            // parsed or checked here.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Schedules/{0}", scheduleId)
                .Delete()
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
