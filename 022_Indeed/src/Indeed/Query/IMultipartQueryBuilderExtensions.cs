/*
 * Fluent helpers for IMultipartQueryBuilder: each one sets the boundary or adds a part and returns
 * the same builder, so calls can be chained.
 */
using System.IO;

namespace Indeed.Query
{
    public static class IMultipartQueryBuilderExtensions
    {
        public static IMultipartQueryBuilder Boundary(this IMultipartQueryBuilder builder, string boundary)
        {
            builder.Boundary = boundary;
            return builder;
        }

        public static IMultipartQueryBuilder Part(this IMultipartQueryBuilder builder, string partName, Stream stream,string filename)
        {
            // Without an explicit content type the part is sent as application/octet-stream.
            builder.AddPart(partName, stream, "application/octet-stream", filename);
            return builder;
        }

        public static IMultipartQueryBuilder Part(this IMultipartQueryBuilder builder, string partName, string contentType, Stream stream, string filename)
        {
            builder.AddPart(partName, stream, contentType,filename);
            return builder;
        }
    }
}
