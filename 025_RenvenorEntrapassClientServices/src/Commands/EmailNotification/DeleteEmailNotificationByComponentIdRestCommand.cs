/*
 * Deletes one email notification, addressed by component id, through a DELETE to
 * EmailNotification/{componentId}. It returns RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.EmailNotification
{
    internal class DeleteEmailNotificationByComponentIdRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// The id is stored as given and formatted into the path, so "12" targets
        /// EmailNotification/12. No null or empty check is made here.
        /// </summary>
        private readonly string componentId;

        internal DeleteEmailNotificationByComponentIdRestCommand(Guid sdKey, string componentId)
        {
            this.sdKey = sdKey;
            this.componentId = componentId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("EmailNotification/{0}", componentId)
                .Delete()
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // Nothing is sent and nothing is read back, so both the body text and the mapped
            // result are empty.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
