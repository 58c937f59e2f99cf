/*
 * Opens a warning dialog asking to confirm a card deletion and hands its pending WindowResultArgs
 * back to the caller, which decides from the result whether to go on. The cards model passed in is
 * not read or changed.
 */
namespace Renvenor.Entrapass.ViewModels.Commands.Cards
{
    using Indeed;
    using Indeed.Services;

    using Renvenor.Entrapass.Framework;
    using Renvenor.Entrapass.Framework.Enums;
    using Renvenor.Entrapass.Framework.Interfaces.Commands;
    using Renvenor.Entrapass.Framework.Services;
    using Renvenor.Entrapass.ViewModels.Commands;
    using Renvenor.Entrapass.ViewModels.Dialog;
    using Renvenor.Entrapass.ViewModels.Enums;
    using Renvenor.Entrapass.ViewModels.Operation.Cards;

    internal class DeleteCardConfirmationCommand : IAsyncModelCommand<CardsViewModel, WindowResultArgs>
    {
        public IAsyncData<WindowResultArgs> Apply(CardsViewModel model)
        {
            // The window service is resolved from the service provider on each call. Nothing here
            // waits for the dialog; its result arrives through the returned async data.
            return
               (ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>())
                   .ShowDialogWindow(
                       WindowType.DialogWindow,
                       new DialogWindowViewModel(DialogWindowMode.Warning, "DeleteCardWindow"),
                       shouldHideHeaderButtons: true);
        }
    }
}
