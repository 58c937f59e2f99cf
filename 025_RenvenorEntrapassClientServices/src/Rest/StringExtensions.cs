using Indeed.Query;

namespace Renvenor.Entrapass.Client.Services.Rest
{
    public static class StringExtensions
    {
        /// <summary>
        /// Starts a REST request on this server address.
        /// </summary>
        public static IQueryBuilder Create(this string endPoint)
        {
            return QueryBuilder.Create(endPoint);
        }
    }
}
