/*
 * Updates an email trigger by PUTting its XML-serialized DTO to SimpleTriggers/{ID} with State set
 * to "Modified". It returns RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.EmailTrigger
{
    internal class EditEmailTriggerRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly EmailTriggerDTO emailTrigger;

        internal EditEmailTriggerRestCommand(Guid sdKey, EmailTriggerDTO emailTrigger)
        {
            this.sdKey = sdKey;
            this.emailTrigger = emailTrigger;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // This must precede serialization. Moving it after SerializeWithoutNamespaces would
            // send the DTO's previous State.
            emailTrigger.State = "Modified";
            var stream = SerializeWithoutNamespaces(emailTrigger);
            // The target record is chosen by emailTrigger.ID. An ID of 4 addresses
            // SimpleTriggers/4.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("SimpleTriggers/{0}", emailTrigger.ID)
                .ContentType("application/xml")
                .Put(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(emailTrigger),
                response => RestResponse.Empty);
        }
    }
}
