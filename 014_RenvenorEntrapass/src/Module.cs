/*
 * Sets up the services the out-of-browser application shares: factories for permanent and
 * in-memory temporary data storage, then the framework module and its window service keyed by the
 * WindowType enum.
 */
using Renvenor.Entrapass.Client;
using Renvenor.Entrapass.Framework.Helpers;
using Indeed.DataStorage;

namespace Renvenor.Entrapass
{
    public class Module
    {
        public static void Initialize(App app)
        {
            DataStorageRepository.Instance.Register(DataStorageType.Permanent, () => new PermanentStorage());
            DataStorageRepository.Instance.Register(DataStorageType.Temporary, () => new MemoryStorage());
            Framework.Module.Initialize();
            Framework.Module.InitializeWindowService<Renvenor.Entrapass.ViewModels.Enums.WindowType>();
        }
    }
}
