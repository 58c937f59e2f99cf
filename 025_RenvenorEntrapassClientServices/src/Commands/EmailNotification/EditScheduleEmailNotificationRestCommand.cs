/*
 * Updates a scheduled email notification by PUTting its XML-serialized DTO to
 * ScheduleEmailNotification/{ID}, with State forced to "Modified". The reply is discarded as
 * RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.EmailNotification
{
    internal class EditScheduleEmailNotificationRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly ScheduleEmailNotificationDTO emailNotification;

        internal EditScheduleEmailNotificationRestCommand(Guid sdKey, ScheduleEmailNotificationDTO emailNotification)
        {
            this.sdKey = sdKey;
            this.emailNotification = emailNotification;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // Set first so that the serialized stream and the later string serialization agree on
            // "Modified".
            emailNotification.State = "Modified";
            var stream = SerializeWithoutNamespaces(emailNotification);
            // The path comes from emailNotification.ID. For example, ID 9 gives
            // ScheduleEmailNotification/9, so the DTO's ID decides which record is overwritten.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("ScheduleEmailNotification/{0}", emailNotification.ID)
                .ContentType("application/xml")
                .Put(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(emailNotification),
                response => RestResponse.Empty);
        }
    }
}
