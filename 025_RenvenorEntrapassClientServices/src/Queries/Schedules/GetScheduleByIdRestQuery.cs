/*
 * Loads one schedule and deserializes it as ScheduleDTO. Instead of a bare id, it keeps the
 * LightComponentOfScheduleDTO it was given and reads that object's ID only when Execute builds
 * "Schedules/{0}".
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Schedules
{
    internal class GetScheduleByIdRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// Must not be null by the time Execute runs, because its ID is dereferenced then. A null
        /// passed to the constructor throws NullReferenceException at execution, not at
        /// construction.
        /// </summary>
        private readonly LightComponentOfScheduleDTO lightComponentOfSchedule;

        internal GetScheduleByIdRestQuery(Guid sdKey, LightComponentOfScheduleDTO lightComponentOfSchedule)
        {
            this.sdKey = sdKey;
            this.lightComponentOfSchedule = lightComponentOfSchedule;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Schedules/{0}", lightComponentOfSchedule.ID)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The response type is the full ScheduleDTO, not the light component that was passed
            // in.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<ScheduleDTO, ScheduleDTO>(response.Stream));
        }
    }
}
