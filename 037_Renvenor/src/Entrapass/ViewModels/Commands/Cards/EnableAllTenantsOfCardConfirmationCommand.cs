/*
 * Asks the user to confirm a bulk enable or disable of a card's tenants. A flag fixed at
 * construction picks which warning dialog text key is shown, and the dialog result is returned as
 * async data for the caller to act on.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.Cards
{
    internal class EnableAllTenantsOfCardConfirmationCommand : IAsyncModelCommand<WindowResultArgs>
    {
        /// <summary>
        /// Set once in the constructor, so one instance always shows the same one of the two
        /// prompts.
        /// </summary>
        private readonly bool disable;

        public EnableAllTenantsOfCardConfirmationCommand(bool disable)
        {
            this.disable = disable;
        }

        public IAsyncData<WindowResultArgs> Apply()
        {
            return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().ShowDialogWindow<DialogWindowViewModel>(
                WindowType.DialogWindow,
                new DialogWindowViewModel(DialogWindowMode.Warning, disable ? "DisableAllTenantsOfCardWindow" : "EnableAllTenantsOfCardWindow"));
        }
    }
}
