using System;
using System.Net;
using Indeed.ServiceAbstractions;
using System.IO;
using System.Web;

namespace Indeed.Query
{
    public static class IQueryBuilderExtensions
    {
        /// <summary>
        /// Sets the HTTP method to 'POST' and creates a new MemoryStream as the RequestStream.
        /// The MemoryStream buffer can be retrieved in the OnCompletion action via GetBodyText.
        /// </summary>
        /// <param name="builder"></param>
        /// <returns></returns>
        public static IQueryBuilder Post(this IQueryBuilder builder)
        {
            // The fresh MemoryStream replaces any stream set earlier on this builder.
            builder.Method = "POST";
            builder.RequestStream = new MemoryStream();
            return builder;
        }

        /// <summary>
        /// Sets the HTTP method to 'PUT' and creates a new MemoryStream as the RequestStream.
        /// The MemoryStream buffer can be retrieved in the OnCompletion action via GetBodyText.
        /// </summary>
        /// <param name="builder"></param>
        /// <returns></returns>
        public static IQueryBuilder Put(this IQueryBuilder builder)
        {
            builder.Method = "PUT";
            builder.RequestStream = new MemoryStream();
            return builder;
        }

        /// <summary>
        /// Sets the HTTP method to 'PUT' and uses the given stream as the RequestStream.
        /// </summary>
        /// <param name="builder"></param>
        /// <param name="requestStream"></param>
        /// <returns></returns>
        public static IQueryBuilder Put(this IQueryBuilder builder, Stream requestStream)
        {
            builder.Method = "PUT";
            // The caller still owns the stream and its position.
            builder.RequestStream = requestStream;
            return builder;
        }


        public static IQueryBuilder Post(this IQueryBuilder builder, Stream requestStream)
        {
            builder.Method = "POST";
            builder.RequestStream = requestStream;
            return builder;
        }

        /// <summary>
        /// Sets the HTTP method to 'DELETE'.
        /// </summary>
        /// <param name="builder"></param>
        /// <returns></returns>
        public static IQueryBuilder Delete(this IQueryBuilder builder)
        {
            builder.Method = "DELETE";
            return builder;
        }

        /// <summary>
        /// Adds a query parameter to the query. This allows you to easily add query parameters to the URI query portion of a 
        /// request. For example if the endpoint is 'https://example.com:443/path/to/resource' adding two parameters 'p1' and
        /// 'p2' would change the endpoint to 'https://example.com:443/path/to/resource?p1=value1&amp;p2=value2'.
        /// 
        /// All values are encoded, so 'NoEscapeUriString' is not used.
        /// </summary>
        /// <param name="builder"></param>
        /// <param name="name">The parameter name</param>
        /// <param name="value">The value of the parameter</param>
        /// <returns></returns>
        public static IQueryBuilder Param(this IQueryBuilder builder, string name, string value)
        {
            // Encodes only the value; the name is used as given. Assigning an existing name
            // replaces its earlier value.
            builder.Parameters[name] = HttpUtility.UrlEncode(value);
            return builder;
        }

        /// <summary>
        /// Adds a query parameter to the query. This allows you to easily add query parameters to the URI query portion of a 
        /// request. For example if the endpoint is 'https://example.com:443/path/to/resource' adding two parameters 'p1' and
        /// 'p2' would change the endpoint to 'https://example.com:443/path/to/resource?p1=value1&amp;p2=value2'.
        /// 
        /// All values are encoded, so 'NoEscapeUriString' is not used.
        /// </summary>
        /// <param name="builder"></param>
        /// <param name="name">The parameter name</param>
        /// <param name="value">The value of the parameter</param>
        /// <returns></returns>
        public static IQueryBuilder Param(this IQueryBuilder builder, string name, string value, Func<bool> condition)
        {
            // The condition is evaluated right away, not when the request is sent.
            return condition() ? builder.Param(name, value) : builder;
        }

        /// <summary>
        /// Adds a parameter to the payload. This allows you to easily add parameters to the payload portion of the
        /// request. You *must* not specify a Request stream and use Payload parameters.
        /// 
        /// All values are encoded, so 'NoEscapeUriString' is not used.
        /// </summary>
        /// <param name="builder"></param>
        /// <param name="name">The parameter name</param>
        /// <param name="value">The value of the parameter</param>
        /// <returns></returns>
        public static IQueryBuilder PayloadParam(this IQueryBuilder builder, string name, string value)
        {
            // Stored unencoded; a multipart builder writes it verbatim into the form field. A
            // repeated name overwrites.
            builder.PayloadParameters[name] = value;
            return builder;
        }

        public static IQueryBuilder PayloadParam(this IQueryBuilder builder, string name, string value, Func<bool> condition)
        {
            return condition() ? builder.PayloadParam(name, value) : builder;
        }

        /// <summary>
        /// Sets the username and password used for authenticating the request.
        /// </summary>
        /// <param name="builder"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static IQueryBuilder Credentials(this IQueryBuilder builder, string username, string password)
        {
            builder.Credentials = new NetworkCredential(username, password);
            return builder;
        }

        /// <summary>
        /// Sets a cookie on the request.
        /// </summary>
        /// <param name="builder"></param>
        /// <param name="key">The name of the cookie</param>
        /// <param name="value">The value of the cookie</param>
        /// <returns></returns>
        public static IQueryBuilder Cookie(this IQueryBuilder builder, string key, string value)
        {
            // Add throws when the key is already present, unlike Param, which overwrites.
            builder.Cookies.Add(key, value);
            return builder;
        }

        /// <summary>
        /// Sets the ContentType of the request.
        /// </summary>
        /// <param name="builder"></param>
        /// <param name="contentType">(Required) The content type to use for the request</param>
        /// <returns></returns>
        public static IQueryBuilder ContentType(this IQueryBuilder builder, string contentType)
        {
            // On a multipart builder, any value without the "multipart/form-data; boundary="
            // prefix throws.
            builder.ContentType = contentType;
            return builder;
        }

        /// <summary>
        /// Sets a header on the request.
        /// </summary>
        /// <param name="builder"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static IQueryBuilder Header(this IQueryBuilder builder, string key, string value)
        {
            // Repeating the same key follows the Add semantics of the Headers collection.
            builder.Headers.Add(key, value);
            return builder;
        }

        /// <summary>
        /// Do not automatically redirect request that response with a redirect response code.
        /// </summary>
        /// <param name="builder"></param>
        /// <returns></returns>
        public static IQueryBuilder NoAutoRedirect(this IQueryBuilder builder)
        {
            builder.AllowAutoRedirect = false;
            return builder;
        }

        /// <summary>
        /// Ensure any exceptions caused by status codes are thrown, for APIs that prefer error codes for error responses.
        /// </summary>
        /// <param name="builder"></param>
        /// <returns></returns>
        public static IQueryBuilder CatchExceptions(this IQueryBuilder builder)
        {
            builder.InterceptStatusCode = true;
            return builder;
        }

        /// <summary>
        /// Converts this builder to a query, which can have methods attached to it
        /// </summary>
        /// <param name="builder">The builder</param>
        /// <returns></returns>
        public static IQuery ToQuery(this IQueryBuilder builder)
        {
            return new Query(builder);
        }

        /// <summary>
        /// Adds a header that forces revalidation of the resource being requested, so there is 
        /// never a cache.
        /// </summary>
        /// <param name="builder">The builder</param>
        /// <returns></returns>
        public static IQueryBuilder NoBuiltinCache(this IQueryBuilder builder)
        {
            // SL5 doesn't support no-cache, so we just use this as a workaround to stop Silverlight from caching.
            return builder.Param("nocache", Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Adds an endpoint to the request. When there is more than one endpoint in the request, the network
        /// layer will attempt each in-order until one succeeds, and return the successful one.
        /// </summary>
        /// <param name="endpoint"></param>
        /// <returns></returns>
        public static IQueryBuilder Endpoint(this IQueryBuilder builder, string endpoint)
        {
            // Order matters, since endpoints are tried in the order they were added.
            builder.Endpoints.Add(endpoint);
            return builder;
        }
    }
}
