using System;
using System.Globalization;
using Indeed.Query;

namespace Renvenor.Entrapass.Framework.Extensions
{
    /// <summary>
    /// Builder steps of the Entrapass REST calls.
    /// </summary>
    public static class QueryBuilderExtensions
    {
        /// <summary>
        /// The operator's session travels as the sdKey parameter of every call.
        /// </summary>
        public static IQueryBuilder SessionKey(this IQueryBuilder builder, Guid sessionKey)
        {
            return builder.Param("sdKey", sessionKey.ToString());
        }

        public static IQueryBuilder FormatedEndpoint(this IQueryBuilder builder, string endpointPattern, params object[] arguments)
        {
            return builder.Endpoint(string.Format(endpointPattern, arguments));
        }

        /// <summary>
        /// The parameter is added, as the value's text, only when the condition holds.
        /// </summary>
        public static IQueryBuilder Param<T>(this IQueryBuilder builder, string name, T value, Func<bool> condition)
        {
            return IQueryBuilderExtensions.Param(builder, name, Convert.ToString(value, CultureInfo.InvariantCulture), condition);
        }

        public static IQueryBuilder CatchExceptions(this IQueryBuilder builder, bool catchExceptions)
        {
            builder.InterceptStatusCode = catchExceptions;
            return builder;
        }
    }
}
