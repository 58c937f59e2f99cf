/*
 * Updates an existing email notification by PUTting the XML-serialized DTO, marked "Modified", to
 * EmailNotification/{ID}. It returns RestResponse.Empty without reading the reply.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.EmailNotification
{
    internal class EditEmailNotificationRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly EmailNotificationDTO emailNotification;

        internal EditEmailNotificationRestCommand(Guid sdKey, EmailNotificationDTO emailNotification)
        {
            this.sdKey = sdKey;
            this.emailNotification = emailNotification;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // This has to run before serialization so that the PUT body says "Modified". It
            // mutates the held DTO.
            emailNotification.State = "Modified";
            var stream = SerializeWithoutNamespaces(emailNotification);
            // The path id is taken from the DTO itself, so a DTO whose ID is 5 is sent to
            // EmailNotification/5. The DTO must therefore already carry the id of an existing
            // record.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("EmailNotification/{0}", emailNotification.ID)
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
