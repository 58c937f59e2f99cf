/*
 * Implements ISerializer with Newtonsoft.Json's JsonConvert, using its default settings in both
 * directions; no state is kept between calls.
 */
using Newtonsoft.Json;

namespace ApplicationFramework.Serialization
{
    public class JsonSerializer : ISerializer
    {
        public string Serialize<T>(T value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public T Deserialize<T>(string value)
        {
            return JsonConvert.DeserializeObject<T>(value);
        }
    }
}
