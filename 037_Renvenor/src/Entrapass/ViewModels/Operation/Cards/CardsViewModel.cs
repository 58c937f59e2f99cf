/*
 * Keeps the page's card list and the commands that change it; every path that can change the
 * server's cards ends in LoadCards, which replaces Cards as a whole. LoadCards runs when the page
 * loads, on FilterCommand, after a confirmed delete, after the import window closes and after the
 * card window closes with OK. Each command property fetches its command from CommandProvider by a
 * fixed name. Edit and delete read SelectedCard.ID when they run, so they act on whatever row is
 * selected at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;
using Indeed;
using Indeed.Commands;
using Indeed.Services;
using Renvenor.Entrapass.Business.Commands.Cards;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Cards;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Commands.Cards;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Operation.Cards
{
    /// <summary>
    /// The cards page (Operation/Cards/CardsView): the card list filtered by a text, the card
    /// window to add or edit a card and the import window; a card is deleted after the operator
    /// confirms.
    /// </summary>
    public class CardsViewModel : ViewModelBase
    {
        /// <summary>
        /// Nothing in this class reloads when it changes; LoadCards reads it each time it runs, as
        /// FilterCommand does.
        /// </summary>
        public string FilterText
        {
            get { return GetValue(() => FilterText); }
            set { SetValue(() => FilterText, value); }
        }

        public IEnumerable<CardDataRowInfo> Cards
        {
            get { return GetValue(() => Cards); }
            set { SetValue(() => Cards, value); }
        }

        /// <summary>
        /// Source of the card ID for EditCardCommand and DeleteCardCommand.
        /// </summary>
        public CardDataRowInfo SelectedCard
        {
            get { return GetValue(() => SelectedCard); }
            set { SetValue(() => SelectedCard, value); }
        }

        protected override void FullInitializationOnLoaded()
        {
            base.FullInitializationOnLoaded();
            LoadCards();
        }

        /// <summary>
        /// Loads the cards whose fields contain FilterText; the card filter and type names come
        /// from the context's lists.
        /// </summary>
        public void LoadCards()
        {
            // IsBusy goes back to false only when a result arrives; the error callback does
            // nothing.
            IsBusy = true;
            new LoadFilteredCardRowInfosCommand(new LoadCardsQuery(RenvenorContext, FilterText)).Apply(this)
                .Subscribe(cards =>
                {
                    // A null result becomes an empty array, so the bound list is never null after
                    // a load.
                    Cards = cards ?? new CardDataRowInfo[0];
                    IsBusy = false;
                }, _ => { });
        }

        public ICommand FilterCommand
        {
            get { return CommandProvider.Get("FilterCommand", LoadCards); }
        }

        public ICommand AddCardCommand
        {
            get
            {
                // A new, empty CardInfo in Add mode with the add help key.
                return CommandProvider.GetAsync<WindowResultArgs>("AddCardCommand",
                    builder => builder.Execute(() => ShowCardWindow(new CardInfo(), ChildWindowMode.Add, "AddCardWindow")));
            }
        }

        public ICommand EditCardCommand
        {
            get
            {
                // The full card is fetched first; OfType<CardDTO> drops any other response, so the
                // edit window opens only when the query returns a CardDTO.
                return CommandProvider.GetAsync<WindowResultArgs>("EditCardCommand",
                    builder => builder.Execute(() => new GetCardQuery(RenvenorContext, SelectedCard.ID).Execute().AttachErrorHandling(this)
                            .OfType<CardDTO>()
                            .SelectMany(card => ShowCardWindow(new CardInfo(card), ChildWindowMode.Edit, "EditCardWindow"))
                            .AsAsyncData()));
            }
        }

        public ICommand DeleteCardCommand
        {
            get
            {
                // Only a Yes on the confirmation goes on to the server delete; Select passes the
                // confirmation result on instead of the server response, and the list reloads
                // after each delete response.
                return CommandProvider.GetAsync<WindowResultArgs>("DeleteCardCommand",
                    builder => builder.Execute(() => new DeleteCardConfirmationCommand().Apply(this)
                            .Where(result => result.WindowResult == WindowResult.Yes)
                            .SelectMany(result => new DeleteCardCommand(RenvenorContext, SelectedCard.ID).Execute().AttachErrorHandling(this)
                                .Select(_ => result))
                            .Do(_ => LoadCards())
                            .AsAsyncData()));
            }
        }

        /// <summary>
        /// The list is loaded again once the import window is closed.
        /// </summary>
        public ICommand ImportCardsCommand
        {
            get
            {
                // The list reloads whatever the import window returns, because that window sends
                // each card to the server itself.
                return CommandProvider.GetAsync<WindowResultArgs>("ImportCardsCommand",
                    builder => builder.Execute(() => ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                        .ShowDialogWindow(WindowType.ImportCards, new ImportCardsWindowViewModel(), Owner)
                        .Do(_ => LoadCards())
                        .AsAsyncData()));
            }
        }

        /// <summary>
        /// The list is loaded again once the window is closed with OK.
        /// </summary>
        private IAsyncData<WindowResultArgs> ShowCardWindow(CardInfo cardInfo, ChildWindowMode mode, string helpKey)
        {
            // Shared by add and edit; the CardActions window type is registered with the window
            // service by the views module.
            return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                .ShowDialogWindow(WindowType.CardActions, new CardWindowViewModel(cardInfo, mode) { HelpKey = helpKey }, Owner)
                .Do(result =>
                {
                    if (result.WindowResult == WindowResult.OK)
                        LoadCards();
                })
                .AsAsyncData();
        }
    }
}
