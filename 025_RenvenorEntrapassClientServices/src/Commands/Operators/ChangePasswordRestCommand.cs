/*
 * Calls the ChangePassword endpoint with the session key and with the old and new passwords as
 * query parameters. It returns the whole response body as one string instead of a deserialized
 * object.
 */
using System;
using System.IO;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Operators
{
    internal class ChangePasswordRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string oldPassword;
        private readonly string newPassword;

        internal ChangePasswordRestCommand(Guid sdKey, string oldPassword, string newPassword)
        {
            this.sdKey = sdKey;
            this.oldPassword = oldPassword;
            this.newPassword = newPassword;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("ChangePassword")
                .SessionKey(sdKey)
                .Param("oldPassword", oldPassword)
                .Param("newPassword", newPassword)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // No request body is sent, so the body delegate always yields an empty string. The
            // response stream is read to its end and wrapped as is, without any deserialization,
            // so an empty reply becomes an empty string.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Wrap(new StreamReader(response.Stream).ReadToEnd()));
        }
    }
}
