/*
 * Looks up one email notification by id at EmailNotification/{0} and deserializes it as an
 * EmailNotificationDTO. The class performs no existence test of its own beyond issuing this
 * request.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.EmailNotification
{
    internal class FindIfEmailNotificationExistsRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// Inserted as the {0} argument, so an id of 12 gives EmailNotification/12.
        /// </summary>
        private readonly string emailNotificationId;

        internal FindIfEmailNotificationExistsRestQuery(Guid sdKey, string emailNotificationId)
        {
            this.sdKey = sdKey;
            this.emailNotificationId = emailNotificationId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("EmailNotification/{0}", emailNotificationId)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<EmailNotificationDTO, EmailNotificationDTO>(response.Stream));
        }
    }
}
