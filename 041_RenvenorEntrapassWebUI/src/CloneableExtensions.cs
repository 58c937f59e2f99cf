using System;
using Newtonsoft.Json;

namespace Renvenor.Entrapass.Web
{
    /// <summary>
    /// Deep copies through a JSON round trip of the public properties; members marked
    /// [JsonIgnore] keep the defaults of the copy.
    /// </summary>
    public static class CloneableExtensions
    {
        public static T DeepClone<T>(this T source)
        {
            return source == null ? default : (T)source.DeepClone(source.GetType());
        }

        public static object DeepClone(this object source, Type type)
        {
            return source == null ? null : JsonConvert.DeserializeObject(JsonConvert.SerializeObject(source), type);
        }
    }
}
