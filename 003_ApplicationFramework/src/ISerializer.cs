/*
 * Converts values of any type to strings and back again.
 */
namespace ApplicationFramework
{
    public interface ISerializer
    {
        string Serialize<T>(T value);

        T Deserialize<T>(string value);
    }
}
