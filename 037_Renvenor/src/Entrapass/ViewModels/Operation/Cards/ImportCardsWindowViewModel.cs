/*
 * Lets the operator pick a card file, parses it with CsvHelper into ImportedCard rows, shows them
 * and sends one server request per row without waiting for earlier rows. Each answer, or the
 * RestResponse carried by a RestResponseException, goes to HandleImportCardResponseCommand, and
 * the row's ResultType is read afterwards. When the row is not marked as an error and names a
 * picture, the image is uploaded and that answer is reported on the same row. Rows are bound as
 * ImportedCards before any request starts, so their results fill in as answers come back, in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;
using Indeed;
using Indeed.Commands;
using Renvenor.Entrapass.Business.Commands.Cards;
using Renvenor.Entrapass.Business.Commands.Pictures;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Commands.Cards;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Operation.Cards
{
    /// <summary>
    /// The import cards window: reads a file of cards, one a line with the header
    /// "Action,ID,UserName,CardNumber,Picture" (Action Add, Update or Delete, Add when empty;
    /// Picture the path of an image file for the card, optional), and sends each to the server,
    /// showing on each card what the server answered.
    /// </summary>
    public class ImportCardsWindowViewModel : ChildWindowViewModelBase
    {
        public FileInfo ImportFile
        {
            get { return GetValue(() => ImportFile); }
            set { SetValue(() => ImportFile, value); }
        }

        public string ErrorMessage
        {
            get { return GetValue(() => ErrorMessage); }
            set { SetValue(() => ErrorMessage, value); }
        }

        public bool IsVisibleErrorMessage
        {
            get { return GetValue(() => IsVisibleErrorMessage); }
            set { SetValue(() => IsVisibleErrorMessage, value); }
        }

        public IEnumerable<ImportedCard> ImportedCards
        {
            get { return GetValue(() => ImportedCards); }
            set { SetValue(() => ImportedCards, value); }
        }

        public ICommand ImportCommand
        {
            get
            {
                return CommandProvider.Get("ImportCommand", builder => builder.Execute(() =>
                {
                    // Hides any message left from an earlier import before the new file is read.
                    IsVisibleErrorMessage = false;
                    // The rest runs for each stream the file command emits; ReadCards turns it
                    // into the row list.
                    new OpenImportCardsFileCommand().Apply(this)
                        .Select(ReadCards)
                        .Subscribe(cards =>
                        {
                            ImportedCards = cards;
                            // Requests start one after another in file order without waiting, so
                            // their answers may come back in any order.
                            foreach (var card in cards)
                                Import(card);
                        });
                }));
            }
        }

        /// <summary>
        /// The first Read and ReadHeader take the header line, so GetField can then look up columns
        /// by name. Example: the line "Delete,42,,," gives Id "42", action Delete and no picture.
        /// </summary>
        private static List<ImportedCard> ReadCards(Stream stream)
        {
            using (var reader = new CsvHelper.CsvReader(new StreamReader(stream)))
            {
                var cards = new List<ImportedCard>();
                reader.Read();
                reader.ReadHeader();
                while (reader.Read())
                {
                    // An empty Action means Add; other text is parsed case-insensitively, so
                    // "delete" works, and a word that is no CardImportAction name makes Enum.Parse
                    // throw ArgumentException.
                    var action = reader.GetField("Action");
                    // An empty Picture gives null, which later skips the upload; a relative path
                    // is resolved against the current directory by FileInfo.
                    var picture = reader.GetField("Picture");
                    cards.Add(new ImportedCard
                    {
                        CardInfo = new CardInfo
                        {
                            Id = reader.GetField("ID"),
                            UserName = reader.GetField("UserName"),
                            CardNumber = reader.GetField("CardNumber"),
                            ImportAction = string.IsNullOrEmpty(action) ? CardImportAction.Add : (CardImportAction)Enum.Parse(typeof(CardImportAction), action, true)
                        },
                        Picture = string.IsNullOrEmpty(picture) ? null : new FileInfo(picture)
                    });
                }

                return cards;
            }
        }

        /// <summary>
        /// A card added or updated then gets its picture, when the line names one.
        /// </summary>
        private void Import(ImportedCard card)
        {
            // Delete sends only the Id; Add and Update both go through SaveCardCommand with the
            // whole CardInfo, ImportAction included.
            var request = card.CardInfo.ImportAction == CardImportAction.Delete
                ? new DeleteCardCommand(RenvenorContext, card.CardInfo.Id).Execute()
                : new SaveCardCommand(RenvenorContext, card.CardInfo).Execute();
            // Turns a RestResponseException into its RestResponse, so a rejected line is reported
            // on its row like any other answer instead of ending the stream.
            request
                .Catch((RestResponseException error) => Observable.Return(error.RestResponse))
                .Subscribe(response =>
                {
                    new HandleImportCardResponseCommand(response, card).Apply(this);
                    // No upload for a row marked as Error or for a line without a picture.
                    if (card.ResultType == ImportCardActionResultType.Error || card.Picture == null)
                        return;

                    // For Add the id comes from the server's answer read as an int value response,
                    // e.g. Value 57 gives "57"; any other action reuses the Id from the file.
                    var cardId = card.CardInfo.ImportAction == CardImportAction.Add
                        ? Convert.ToString(((IValueRestResponse<int>)response).Value)
                        : card.CardInfo.Id;
                    // The file stays open during the upload; Finally disposes it whether the
                    // upload completes, fails or is cancelled.
                    var picture = card.Picture.OpenRead();
                    // The extension is passed without its dot, e.g. "photo.jpg" gives "jpg".
                    new SaveCardPictureCommand(RenvenorContext, picture, cardId, card.Picture.Extension.TrimStart('.')).Execute()
                        .Finally(picture.Dispose)
                        .Subscribe(pictureResponse => new HandleImportCardImageResponseCommand(pictureResponse, card).Apply(this));
                });
        }

        /// <summary>
        /// One card of the file and what its import gave.
        /// </summary>
        public class ImportedCard : Bindable
        {
            private string resultMessage;
            private ImportCardActionResultType resultType;
            private bool isResultVisible;

            /// <summary>
            /// A plain property: set once by ReadCards before the row is bound.
            /// </summary>
            public CardInfo CardInfo { get; set; }

            public FileInfo Picture { get; set; }

            /// <summary>
            /// ResultMessage, ResultType and IsResultVisible raise change notices through SetValue,
            /// because they are set after the row is already on screen.
            /// </summary>
            public string ResultMessage
            {
                get { return resultMessage; }
                set { SetValue(ref resultMessage, value, () => ResultMessage); }
            }

            public ImportCardActionResultType ResultType
            {
                get { return resultType; }
                set { SetValue(ref resultType, value, () => ResultType); }
            }

            public bool IsResultVisible
            {
                get { return isResultVisible; }
                set { SetValue(ref isResultVisible, value, () => IsResultVisible); }
            }
        }
    }
}
