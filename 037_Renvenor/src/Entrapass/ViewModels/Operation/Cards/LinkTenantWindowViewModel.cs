/*
 * Adds nothing to ChildWindowViewModelBase beyond an empty parameterless constructor, so all
 * behavior comes from the base class.
 */
using System.Reactive.Linq;
using System.Windows;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.ViewModels.Operation.Cards
{
    public class LinkTenantWindowViewModel : ChildWindowViewModelBase
    {
        public LinkTenantWindowViewModel()
        {
        }
    }
}
