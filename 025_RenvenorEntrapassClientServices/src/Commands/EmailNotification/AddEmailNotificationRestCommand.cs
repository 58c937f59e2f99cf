/*
 * Creates an email notification on the server by POSTing the XML-serialized DTO to
 * EmailNotification/0 under the session key. It returns the reply stream, deserialized with int
 * type arguments and wrapped, so the caller gets a value back rather than an empty response.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.EmailNotification
{
    internal class AddEmailNotificationRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly EmailNotificationDTO emailNotification;

        internal AddEmailNotificationRestCommand(Guid sdKey, EmailNotificationDTO emailNotification)
        {
            this.sdKey = sdKey;
            this.emailNotification = emailNotification;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // State is set before serializing so that both the posted body and the text handed to
            // SelectResponse carry "Added". The held DTO is changed in place.
            emailNotification.State = "Added";
            var stream = SerializeWithoutNamespaces(emailNotification);
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("EmailNotification/0")
                .ContentType("application/xml")
                .Post(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The lambda produces the same XML as text to pair with the URI. The second lambda is
            // the only place the reply stream is read.
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(emailNotification),
                response => RestResponse.Wrap(DeserializeWithoutNamespaces<int, int>(response.Stream)));
        }
    }
}
