/*
 * Abstract base for login queries: the constructor stores the login and password unchanged in
 * protected read-only fields that derived queries can read.
 */
using System.Runtime.Serialization.Json;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Client.Services.Queries;

namespace Renvenor.Entrapass.Client.Services.Queries.Operators
{
    internal abstract class BaseLoginRestQuery : BaseEntrapassRest
    {
        protected readonly string Login;
        protected readonly string Password;

        protected BaseLoginRestQuery(string login, string password)
        {
            Login = login;
            Password = password;
        }
    }
}
