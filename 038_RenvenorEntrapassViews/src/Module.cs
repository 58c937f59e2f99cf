using Indeed.Services;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.Views.Dialog;
using Renvenor.Entrapass.Views.Operation.Cards;

namespace Renvenor.Entrapass.Views
{
    /// <summary>
    /// Registers the windows the view models open by WindowType; the window service must be
    /// registered first (the app's Module does it).
    /// </summary>
    public class Module
    {
        public static void Initialize()
        {
            ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().Register(WindowType.DialogWindow, () => new DialogWindow());
            ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().Register(WindowType.CardActions, () => new CardWindow());
            ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().Register(WindowType.ImportCards, () => new ImportCardsWindow());
        }
    }
}
