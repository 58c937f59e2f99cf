/*
 * Creates an email trigger by POSTing its XML-serialized DTO to SimpleTriggers/0 under the session
 * key. The reply stream is deserialized with int type arguments and wrapped for the caller.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.EmailTrigger
{
    internal class AddEmailTriggerRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly EmailTriggerDTO emailTrigger;

        internal AddEmailTriggerRestCommand(Guid sdKey, EmailTriggerDTO emailTrigger)
        {
            this.sdKey = sdKey;
            this.emailTrigger = emailTrigger;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // Marked "Added" before serialization so that the body sent and the text paired with
            // the URI both show it. The held DTO keeps this value afterwards.
            emailTrigger.State = "Added";
            var stream = SerializeWithoutNamespaces(emailTrigger);
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("SimpleTriggers/0")
                .ContentType("application/xml")
                .Post(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // This is the only trigger command that reads the response. Edit and delete return
            // RestResponse.Empty.
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(emailTrigger),
                response => RestResponse.Wrap(DeserializeWithoutNamespaces<int, int>(response.Stream)));
        }
    }
}
