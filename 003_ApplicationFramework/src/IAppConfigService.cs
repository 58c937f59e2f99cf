/*
 * Reads a configuration value as a string by its key.
 */
namespace ApplicationFramework
{
    public interface IAppConfigService
    {
        string Get(string key);
    }
}
