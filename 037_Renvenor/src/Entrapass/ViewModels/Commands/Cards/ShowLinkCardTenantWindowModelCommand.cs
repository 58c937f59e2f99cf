/*
 * Opens the card-tenant link window with a fresh LinkTenantWindowViewModel, owned by the tenants
 * view model's window. The dialog result is returned as async data for the caller to use.
 */
using System.Windows;
using Indeed.Services;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Operation.Cards;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.Framework.Interfaces.Commands;

namespace Renvenor.Entrapass.ViewModels.Commands.Cards
{
    public class ShowLinkCardTenantWindowModelCommand : IAsyncModelCommand<CardWindowTenantsViewModel, WindowResultArgs>
    {
        public Indeed.IAsyncData<WindowResultArgs> Apply(CardWindowTenantsViewModel model)
        {
          return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
           .ShowDialogWindow<LinkTenantWindowViewModel>(WindowType.CardTenantLinkWindow, new LinkTenantWindowViewModel(), model.Owner);
        }
    }
}
