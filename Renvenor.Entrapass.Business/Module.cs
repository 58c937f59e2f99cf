using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Framework.Interfaces;

namespace Renvenor.Entrapass.Business
{
    public class Module
    {
        /// <summary>
        /// Registers the shared context under the name the view models resolve it by.
        /// </summary>
        public static void Initialize()
        {
            ServiceProvider.Instance.RegisterNamed<IContext>("RenvenorContext", c => RenvenorContext.Instance);
        }
    }
}
