/*
 * Deletes an email trigger with a DELETE to SimpleTriggers/{emailTriggerId}, the same path family
 * the add and edit trigger commands use. It returns RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.EmailTrigger
{
    internal class DeleteEmailTriggerRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string emailTriggerId;

        internal DeleteEmailTriggerRestCommand(Guid sdKey, string emailTriggerId)
        {
            this.sdKey = sdKey;
            this.emailTriggerId = emailTriggerId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The string id is formatted into the path as given, so "3" becomes SimpleTriggers/3.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("SimpleTriggers/{0}", emailTriggerId)
                .Delete()
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // There is no body, so the paired text is empty and the reply is not read.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
