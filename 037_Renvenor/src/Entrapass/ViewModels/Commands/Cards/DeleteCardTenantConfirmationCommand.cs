/*
 * Shows a warning dialog keyed by "DeleteCardTenantWindow" through the resolved window service. It
 * returns the dialog result as async data, so the caller can decide from the user's answer whether
 * to remove the tenant.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Operation.Cards;


namespace Renvenor.Entrapass.ViewModels.Commands.Cards
{
    /// <summary>
    /// Apply takes the tenants view model but passes no owner to ShowDialogWindow.
    /// </summary>
    internal class DeleteCardTenantConfirmationCommand : IAsyncModelCommand<CardWindowTenantsViewModel, WindowResultArgs>
    {
        public IAsyncData<WindowResultArgs> Apply(CardWindowTenantsViewModel model)
        {
            return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().ShowDialogWindow<DialogWindowViewModel>(
                WindowType.DialogWindow,
                new DialogWindowViewModel(DialogWindowMode.Warning, "DeleteCardTenantWindow"));
        }
    }
}
