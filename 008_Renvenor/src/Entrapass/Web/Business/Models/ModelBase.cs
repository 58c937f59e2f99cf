/*
 * Abstract base shared by the web models, adding nothing to Renvenor.BindableBase.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace Renvenor.Entrapass.Web.Business.Models
{
    public abstract class ModelBase : Renvenor.BindableBase
    {
        protected ModelBase()
        {
        }
    }
}
