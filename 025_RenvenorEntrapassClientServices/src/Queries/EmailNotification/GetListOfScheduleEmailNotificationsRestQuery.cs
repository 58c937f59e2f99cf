/*
 * Lists scheduled email notifications from the fixed ScheduleEmailNotification path and reads the
 * whole stream into a single ScheduleEmailNotificationDTO.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.EmailNotification
{
    internal class GetListOfScheduleEmailNotificationsRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;

        internal GetListOfScheduleEmailNotificationsRestQuery(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The builder chain sets the path and session key first, then NoBuiltinCache and
            // CatchExceptions, in the same order used by every query in this set.
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("ScheduleEmailNotification")
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<ScheduleEmailNotificationDTO, ScheduleEmailNotificationDTO>(response.Stream));
        }
    }
}
