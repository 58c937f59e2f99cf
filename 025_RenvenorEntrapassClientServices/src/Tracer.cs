using System.Diagnostics;
using Indeed.Query;

namespace Renvenor.Entrapass.Client.Services
{
    /// <summary>
    /// Writes each REST request to the debug output before it is sent.
    /// </summary>
    internal static class Tracer
    {
        public static void Write(IQueryBuilder builder)
        {
            Debug.WriteLine(builder.Method + " " + builder.Uri);
        }
    }
}
