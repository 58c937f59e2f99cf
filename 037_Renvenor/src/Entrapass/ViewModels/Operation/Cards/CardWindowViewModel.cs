/*
 * Holds the card and the window mode given at construction, and saves the card with
 * SaveCardCommand when SaveCommand runs.
 */
using System;
using System.Windows.Input;
using Indeed.Commands;
using Renvenor.Entrapass.Business.Commands.Cards;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Operation.Cards
{
    /// <summary>
    /// The card window (WindowType.CardActions): edits a card's holder, number and access levels
    /// and saves it; it closes with OK once the server has saved the card.
    /// </summary>
    public class CardWindowViewModel : ChildWindowViewModelBase
    {
        public CardWindowViewModel(CardInfo cardInfo, ChildWindowMode mode)
        {
            CardInfo = cardInfo;
            Mode = mode;
        }

        public CardInfo CardInfo { get; private set; }

        public ChildWindowMode Mode { get; private set; }

        public string HelpKey
        {
            get { return GetValue(() => HelpKey); }
            set { SetValue(() => HelpKey, value); }
        }

        public ICommand SaveCommand
        {
            get
            {
                return CommandProvider.Get("SaveCommand", builder => builder.Execute(() =>
                {
                    IsBusy = true;
                    // Errors go to AttachErrorHandling with this view model. The empty error
                    // handler keeps Subscribe from rethrowing them, so a failed save leaves the
                    // window open.
                    new SaveCardCommand(RenvenorContext, CardInfo).Execute().AttachErrorHandling(this)
                        .Subscribe(_ =>
                        {
                            IsBusy = false;
                            // The card that was sent is handed back in the window result together
                            // with OK.
                            Close(new WindowResultArgs(CardInfo, WindowResult.OK));
                        }, _ => { });
                }));
            }
        }
    }
}
