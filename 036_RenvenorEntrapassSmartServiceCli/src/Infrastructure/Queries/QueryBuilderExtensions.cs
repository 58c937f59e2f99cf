/*
 * Adds the session key to a query as the sdkey URL parameter, and every query shown here takes
 * this step.
 */
using System.Xml.Serialization;
using System.Net.Http;
using Newtonsoft.Json;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public static class QueryBuilderExtensions
    {
        public static QueryBuilder SessionKey(this QueryBuilder builder, string sessionKey)
        {
            return builder.UrlParameter("sdkey", sessionKey);
        }
    }
}
