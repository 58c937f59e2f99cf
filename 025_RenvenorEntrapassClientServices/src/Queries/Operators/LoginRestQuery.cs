using System;
using ApplicationFramework;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Operators
{
    /// <summary>
    /// Opens a session. The credentials travel encrypted with the password as key, the user name
    /// in lower case; the answer is the operator with the session key of the new session.
    /// </summary>
    internal class LoginRestQuery : BaseLoginRestQuery
    {
        internal LoginRestQuery(string login, string password)
            : base(login, password)
        {
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("Login")
                .Param("username", EncryptionHelper.Encrypt(Login.ToLowerInvariant(), Password))
                .Param("password", EncryptionHelper.Encrypt(Password, Password))
                .Param("SourceId", "SILVERLIGHT")
                .Param("encrypted", "1")
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<OperatorDTO, OperatorDTO>(response.Stream));
        }
    }
}
