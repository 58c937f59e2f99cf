/*
 * View model contract with a settable context, marked with the Dependency attribute.
 */
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Framework.Attribute;

namespace Renvenor.Entrapass.ViewModels
{
    public interface IRenvenorContextViewModel
    {
        [Dependency]
        RenvenorContext RenvenorContext { get; set; }
    }
}
