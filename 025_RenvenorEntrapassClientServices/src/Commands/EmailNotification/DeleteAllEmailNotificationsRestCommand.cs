/*
 * Deletes every email notification for the session with a bodiless DELETE to
 * AllEmailNotifications. It yields RestResponse.Empty and never reads the reply.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.EmailNotification
{
    internal class DeleteAllEmailNotificationsRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;

        internal DeleteAllEmailNotificationsRestCommand(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("AllEmailNotifications")
                .Delete()
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // No request body exists, so the text paired with the URI is string.Empty. The
            // response mapper ignores the stream.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
