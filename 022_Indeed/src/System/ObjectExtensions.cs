using System.Text;
using Newtonsoft.Json;

namespace System
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Runs the action only when the value is not null.
        /// </summary>
        public static void MayDo<T>(this T value, Action<T> action) where T : class
        {
            if (value != null)
                action(value);
        }

        public static void SafeExecute<T>(this Action<T> action, T value)
        {
            if (action != null)
                action(value);
        }

        /// <summary>
        /// Serializes the value as UTF-8 JSON, the form FromByteArray reads back.
        /// </summary>
        public static byte[] ToByteArray(this object value)
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value));
        }

        public static T FromByteArray<T>(this byte[] buffer)
        {
            return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(buffer, 0, buffer.Length));
        }
    }
}
