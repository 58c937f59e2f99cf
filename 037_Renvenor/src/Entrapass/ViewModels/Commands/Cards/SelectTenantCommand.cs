/*
 * Opens the tenant selector dialog with a new selector view model, parented to the window given at
 * construction. The dialog result is returned as async data so the caller can read the tenant that
 * was picked.
 */
using System.Windows;
using Indeed.Services;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Operation.Cards;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.Framework.Interfaces.Commands;

namespace Renvenor.Entrapass.ViewModels.Commands.Cards
{
    public class SelectTenantCommand : IAsyncModelCommand<WindowResultArgs>
    {
        /// <summary>
        /// This is the owner window for the dialog. It is kept from the constructor so each Apply
        /// call opens the selector over the same window.
        /// </summary>
        private readonly Window Owner;

        public SelectTenantCommand(Window owner)
        {
            this.Owner = owner;
        }

        public Indeed.IAsyncData<WindowResultArgs> Apply()
        {
          return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
           .ShowDialogWindow<TenantSelectorViewModel>(WindowType.TenantSelector, new TenantSelectorViewModel(),
           this.Owner);
        }
    }
}
