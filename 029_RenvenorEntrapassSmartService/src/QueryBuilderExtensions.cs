/*
 * Adds two builder helpers: SessionKey attaches a Guid as the sdKey parameter, and
 * FormatedEndpoint appends an endpoint built with string.Format.
 */
namespace Renvenor.Entrapass.SmartService
{
    using System;
    using ApplicationFramework.Web;
    using Indeed.Query;

    public static class QueryBuilderExtensions
    {
        public static IQueryBuilder SessionKey(this IQueryBuilder builder, Guid sessionKey)
        {
            // Convert.ToString yields the hyphenated 36-character Guid form.
            return builder.Param("sdKey", Convert.ToString(sessionKey));
        }

        public static IQueryBuilder FormatedEndpoint(this IQueryBuilder builder, string endpointPattern, params object[] arguments)
        {
            // For example, ("OperatorInfos/{0}", 5) appends OperatorInfos/5.
            return builder.Endpoint(string.Format(endpointPattern, arguments));
        }
    }
}
