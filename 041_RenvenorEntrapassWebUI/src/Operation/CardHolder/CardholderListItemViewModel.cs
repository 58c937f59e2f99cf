using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    /// <summary>
    /// One card holder of the card holder list (table row and grid tile): the list row from the
    /// server, its picture and the texts the list shows.
    /// </summary>
    public class CardholderListItemViewModel : ViewModelBase
    {
        public CardholderListItemViewModel(CardFieldModel model)
        {
            Model = model;
            // The server's column configuration decides which texts a tile shows, as the list's
            // columns do.
            List<string> columns = ApplicationContext.Current.ServerSettings.CardsColumnsConfiguration;
            UseUserName = columns.Contains("UserName") ? ENVisibility.Visible : ENVisibility.Collapsed;
            UseCardState = columns.Contains("CardState") ? ENVisibility.Visible : ENVisibility.Collapsed;
            UseFkCardType = columns.Contains("FkCardType") ? ENVisibility.Visible : ENVisibility.Collapsed;
        }

        public CardFieldModel Model { get; }

        public NButton BadgeActivated { get; set; }

        public string CardholderState => ((CardStates?)Model.State).ToLocalizeString();

        public string EndDate => Model.EndDate?.ToShortDateString();

        public string FirstCardNumber => Model.CardNumber;

        public string[] CardNumbers => new[] { Model.CardNumber };

        public ENVisibility UseUserName { get; }

        public ENVisibility UseCardState { get; }

        public ENVisibility UseFkCardType { get; }

        public NImage CardholderPicture
        {
            get => GetProperty<NImage>();
            set => SetProperty(value);
        }

        public ENVisibility CardholderPictureLoadingVisibility
        {
            get => GetProperty<ENVisibility>();
            set => SetProperty(value);
        }

        public CardholderListItemPictureControl CardholderPictureControl
        {
            get => GetProperty<CardholderListItemPictureControl>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Loads the card holder's picture; a card holder without a picture keeps none. The
        /// loading indicator collapses once the load ends, cancelled or not.
        /// </summary>
        public async Task LoadCardholderPictureAsync(CancellationToken cancellationToken)
        {
            try
            {
                if (Model.Id.HasValue)
                {
                    var commandResult = await ApplicationContext.CardholderService.GetPictureAsync(Model.Id.Value, cancellationToken);
                    if (commandResult != null && commandResult.ImageLength != 0)
                    {
                        CardholderPicture = NImage.FromBytes(commandResult.ImageBuffer);
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }

            CardholderPictureLoadingVisibility = ENVisibility.Collapsed;
        }
    }
}
