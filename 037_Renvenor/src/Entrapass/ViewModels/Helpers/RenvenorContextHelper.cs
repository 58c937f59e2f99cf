using Renvenor.Entrapass.Business.Caching;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.ViewModels.Login.Messaging;

namespace Renvenor.Entrapass.ViewModels.Helpers
{
    /// <summary>
    /// What the context holds of the operator's session beyond the operator itself.
    /// </summary>
    public static class RenvenorContextHelper
    {
        /// <summary>
        /// Loads again what a login starts with: the server objects are read anew (the cache of
        /// the session is dropped) and the operator's login notices are shown.
        /// </summary>
        public static void LoadIntialRenvenorContextData(ViewModelBase viewModel, RenvenorContext context)
        {
            CacheManager.Release();
            LoginMessagingService.Instance.ProcessLoginMessaging();
        }
    }
}
