using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Operators
{
    /// <summary>
    /// Asks the server to mail a new password to the operator of that e-mail address; no session
    /// is open yet.
    /// </summary>
    internal class EmailPasswordRestQuery : BaseEntrapassRest
    {
        private readonly string email;

        internal EmailPasswordRestQuery(string email)
        {
            this.email = email;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("EmailPassword")
                .Param("email", email)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
