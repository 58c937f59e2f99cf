using System;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure {
    /// <summary>
    /// Fluent helpers that fill a QueryBuilder; each returns the same builder so calls chain, and
    /// endpoint segments keep the order in which they are added.
    /// </summary>
    public static class QueryBuilderExtensions {
        /// <summary>
        /// Starts a builder on the system's address with its first path segment.
        /// </summary>
        public static QueryBuilder Endpoint( this Uri uri, string endpoint ) {
            return QueryBuilder.Create( uri ).Endpoint( endpoint );
        }

        public static QueryBuilder Endpoint( this QueryBuilder builder, string endpoint ) {
            builder.Endpoints.Add( endpoint );
            return builder;
        }

        /// <summary>
        /// The string is added as a path segment unchanged, with no escaping, so it must already be
        /// safe to place in a URL.
        /// </summary>
        public static QueryBuilder Id( this QueryBuilder builder, string id ) {
            builder.Endpoints.Add( id );
            return builder;
        }

        /// <summary>
        /// With no argument the segment is "0".
        /// </summary>
        public static QueryBuilder Id( this QueryBuilder builder ) {
            builder.Endpoints.Add( "0" );
            return builder;
        }

        /// <summary>
        /// Invariant culture keeps the digits free of culture-specific formatting, so 1234 becomes
        /// "1234".
        /// </summary>
        public static QueryBuilder Id( this QueryBuilder builder, short id ) {
            builder.Endpoints.Add( id.ToString( CultureInfo.InvariantCulture ) );
            return builder;
        }

        public static QueryBuilder Id( this QueryBuilder builder, int id ) {
            builder.Endpoints.Add( id.ToString( CultureInfo.InvariantCulture ) );
            return builder;
        }

        public static QueryBuilder Id( this QueryBuilder builder, long id ) {
            builder.Endpoints.Add( id.ToString( CultureInfo.InvariantCulture ) );
            return builder;
        }

        public static QueryBuilder Id( this QueryBuilder builder, Guid id ) {
            builder.Endpoints.Add( id.ToString() );
            return builder;
        }

        /// <summary>
        /// A null value adds nothing, so optional parameters can be passed straight through. Other
        /// values are percent-escaped before storage, so "a b" is stored as "a%20b".
        /// </summary>
        public static QueryBuilder UrlParameter( this QueryBuilder builder, string key, string value ) {
            if( value != null ) {
                builder.UrlParameters.Add( key, Uri.EscapeDataString( value ) );
            }

            return builder;
        }

        /// <summary>
        /// The condition runs before the value is used; when it returns false the builder comes
        /// back untouched.
        /// </summary>
        public static QueryBuilder UrlParameter( this QueryBuilder builder, string key, string value, Func<bool> condition ) {
            return !condition.Invoke() ? builder : builder.UrlParameter( key, value );
        }

        public static QueryBuilder UrlParameter( this QueryBuilder builder, string key, short value ) {
            return builder.UrlParameter( key, value.ToString( CultureInfo.InvariantCulture ) );
        }

        public static QueryBuilder UrlParameter( this QueryBuilder builder, string key, short value, Func<bool> condition ) {
            return !condition.Invoke() ? builder : builder.UrlParameter( key, value.ToString( CultureInfo.InvariantCulture ) );
        }

        public static QueryBuilder UrlParameter( this QueryBuilder builder, string key, int value ) {
            return builder.UrlParameter( key, value.ToString( CultureInfo.InvariantCulture ) );
        }

        public static QueryBuilder UrlParameter( this QueryBuilder builder, string key, int value, Func<bool> condition ) {
            return !condition.Invoke() ? builder : builder.UrlParameter( key, value.ToString( CultureInfo.InvariantCulture ) );
        }

        /// <summary>
        /// A null int? adds no parameter rather than an empty one.
        /// </summary>
        public static QueryBuilder UrlParameter( this QueryBuilder builder, string key, int? value ) {
            return value == null ? builder : builder.UrlParameter( key, value.Value );
        }

        public static QueryBuilder UrlParameter( this QueryBuilder builder, string key, long value ) {
            return builder.UrlParameter( key, value.ToString( CultureInfo.InvariantCulture ) );
        }

        public static QueryBuilder UrlParameter( this QueryBuilder builder, string key, long value, Func<bool> condition ) {
            return !condition.Invoke() ? builder : builder.UrlParameter( key, value.ToString( CultureInfo.InvariantCulture ) );
        }

        /// <summary>
        /// The fixed pattern gives a value such as "2020-01-31 14:05:09", which escaping then turns
        /// into "2020-01-31%2014%3A05%3A09". The DateTime kind is ignored, so no time zone
        /// conversion happens.
        /// </summary>
        public static QueryBuilder UrlParameter( this QueryBuilder builder, string key, DateTime value ) {
            return builder.UrlParameter( key, value.ToString( "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture ) );
        }

        public static QueryBuilder UrlParameter( this QueryBuilder builder, string key, DateTime value, Func<bool> condition ) {
            return !condition.Invoke() ? builder : builder.UrlParameter( key, value );
        }

        /// <summary>
        /// Guid.ToString() gives the hyphenated 36-character form.
        /// </summary>
        public static QueryBuilder UrlParameter( this QueryBuilder builder, string key, Guid value ) {
            return builder.UrlParameter( key, value.ToString() );
        }

        public static QueryBuilder UrlParameter( this QueryBuilder builder, string key, Guid value, Func<bool> condition ) {
            return !condition.Invoke() ? builder : builder.UrlParameter( key, value );
        }

        public static QueryBuilder UrlParameter( this QueryBuilder builder, string key, Guid? value ) {
            return value == null ? builder : builder.UrlParameter( key, value.Value );
        }

        public static QueryBuilder ContentType( this QueryBuilder builder, string contentType ) {
            builder.ContentType = contentType;
            return builder;
        }

        /// <summary>
        /// Maps the enum to its MIME string; any other value throws NotSupportedException.
        /// </summary>
        public static QueryBuilder ContentType( this QueryBuilder builder, ContentType contentType ) {
            var x = contentType switch {
                Infrastructure.ContentType.Json => "application/json",
                Infrastructure.ContentType.Xml => "application/xml",
                Infrastructure.ContentType.OctetStream => "application/octet-stream",
                _ => throw new NotSupportedException( $"ContentType: {contentType} is not supported" ),
            };

            return builder.ContentType( x );
        }

        public static QueryBuilder ContentLength( this QueryBuilder builder, int contentLength ) {
            builder.ContentLength = contentLength;
            return builder;
        }

        public static QueryBuilder Get( this QueryBuilder builder ) {
            builder.Method = "GET";
            return builder;
        }

        public static QueryBuilder Post( this QueryBuilder builder ) {
            builder.Method = "POST";
            return builder;
        }

        /// <summary>
        /// Sets the raw-bytes content type along with the stream, overwriting any content type set
        /// earlier.
        /// </summary>
        public static QueryBuilder Post( this QueryBuilder builder, Stream requestStream ) {
            builder.Method = "POST";
            builder.ContentType( Infrastructure.ContentType.OctetStream );
            builder.RequestStream = requestStream;
            return builder;
        }

        /// <summary>
        /// Serializes the object to XML at build time and sends it with the XML content type.
        /// </summary>
        public static QueryBuilder PostXml( this QueryBuilder builder, object requestObject ) {
            builder.Method = "POST";
            builder.ContentType( Infrastructure.ContentType.Xml );
            builder.RequestStream = requestObject.ToXmlStream();
            return builder;
        }

        public static QueryBuilder Put( this QueryBuilder builder ) {
            builder.Method = "PUT";
            return builder;
        }

        public static QueryBuilder Put( this QueryBuilder builder, Stream requestStream ) {
            builder.Method = "PUT";
            builder.ContentType( Infrastructure.ContentType.OctetStream );
            builder.RequestStream = requestStream;
            return builder;
        }

        /// <summary>
        /// A null object gives a PUT with no body and no content type, unlike PostXml, which
        /// serializes whatever it is given.
        /// </summary>
        public static QueryBuilder PutXml( this QueryBuilder builder, object requestObject ) {
            builder.Method = "PUT";
            if( requestObject == null ) {
                return builder;
            }

            builder.ContentType( Infrastructure.ContentType.Xml );
            builder.RequestStream = requestObject.ToXmlStream();
            return builder;
        }

        public static QueryBuilder Delete( this QueryBuilder builder ) {
            builder.Method = "DELETE";
            return builder;
        }

        /// <summary>
        /// Wraps the configured builder as an IQuery; configure the builder fully before calling
        /// this.
        /// </summary>
        public static IQuery ToQuery( this QueryBuilder builder ) {
            return new Query( builder );
        }
    }
}
