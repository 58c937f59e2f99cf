/*
 * Common base of the business models; adds nothing to Renvenor.BindableBase.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public abstract class ModelBase : Renvenor.BindableBase
    {
    }
}
