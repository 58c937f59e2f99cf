/*
 * Shows the door access list for one card and supplies what a report export needs. The card is
 * fixed at construction. On load the window title is set and two independent queries start: one
 * fills CardDoorAccessInfos with the card's door access rows, and the other fetches the card's
 * picture and turns it into Thumbnail on the dispatcher. Both subscriptions are added to
 * HardDisposable, which ties their lifetime to the view model's. ReportTitle is rebuilt from
 * resource strings and the current card on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Media.Imaging;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Cards;
using Renvenor.Entrapass.Business.Queries.Pictures;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Operation.Reports;
using Renvenor.Entrapass.Business.Enums;

namespace Renvenor.Entrapass.ViewModels.Operation.Cards
{
    public class CardDoorAccessListWindowViewModel : ChildWindowViewModelBase
    {
        public CardInfo CurrentCard
        {
            get { return GetValue(() => CurrentCard, () => null as CardInfo); }
            private set { SetValue(() => CurrentCard, value); }
        }

        public IEnumerable<CardDoorAccessRowInfo> CardDoorAccessInfos
        {
            get { return GetValue(() => CardDoorAccessInfos, () => null as IEnumerable<CardDoorAccessRowInfo>); }
            private set { SetValue(() => CardDoorAccessInfos, value); }
        }

        public bool GetPictureIsExecuting
        {
            get { return GetValue(() => GetPictureIsExecuting, () => false); }
            private set { SetValue(() => GetPictureIsExecuting, value); }
        }

        public BitmapImage Thumbnail
        {
            get { return GetValue(() => Thumbnail, () => null as BitmapImage); }
            private set { SetValue(() => Thumbnail, value); }
        }

        public string DocumentTitle
        {
            get { return GetValue(() => DocumentTitle, () => null as string); }
            private set { SetValue(() => DocumentTitle, value); }
        }

        public ReportExporterViewModel ReportExporterViewModel
        {
            // The second GetValue argument supplies the value used when none has been set; here
            // that is an exporter bound to this view model.
            get { return GetValue(() => ReportExporterViewModel, () => new ReportExporterViewModel(this)); }
            set { SetValue(() => ReportExporterViewModel, value); }
        }

        public string ReportTitle
        {
            get
            {
                // Each resource lookup blocks on Wait until the asynchronous lookup completes,
                // because a property getter cannot await.
                string cardDoorAccessList = "CardDoorAccessList".GetResourceAsync("ReportTitle").Wait();

                var exportFor = "CardDoorAccessList".GetResourceAsync("ReportExportFor").Wait();

                var cardFilter = "CardDoorAccessList".GetResourceAsync("ReportExportFilter").Wait();

                // Produces three lines: "{title} {exportFor} {UserName}", then "{filter}:
                // {CardFilterName}", then "Type: {CardTypeName}". The type name becomes empty,
                // leaving just "Type: ", when the operator's HideCardType is Hide. CurrentCard
                // must be non-null.
                return string.Format("{0} {1} {2}\r\n{3}: {4}\r\nType: {5}", cardDoorAccessList, exportFor, CurrentCard.UserName, cardFilter, CurrentCard.CardFilterName,
                    RenvenorContext.Operator.HideCardType != VisibilityRight.Hide ? CurrentCard.CardTypeName : string.Empty);
            }
        }

        public CardDoorAccessListWindowViewModel(CardInfo cardInfo)
        {
            // Set here because OnLoaded reads the card's Id and UserName; the private setter keeps
            // outside code from swapping the card later.
            CurrentCard = cardInfo;
        }

        protected override void OnLoaded(bool firstLoad)
        {
            base.OnLoaded(firstLoad);
            // Result is the "Title" resource, a space, then the card's user name.
            DocumentTitle = string.Format("{0} {1}",
                "CardDoorAccessList".GetResourceAsync("Title").Wait(),
                CurrentCard.UserName);
            // AttachErrorHandling(this, true) routes load failures to this view model, and each
            // result replaces CardDoorAccessInfos as a whole.
            new LoadCardDoorAccessQuery(RenvenorContext, CurrentCard.Id).Execute()
                                                                    .AttachErrorHandling(this, true)
                                                                    .Do(cardDoorAccessRowInfos => CardDoorAccessInfos = cardDoorAccessRowInfos)
                                                                    .SilentSubscribe()
                                                                    .DisposeWith(HardDisposable);

            new LoadPictureQuery(CurrentCard.Id, RenvenorContext).Execute()
                                                             .Catch((RestResponseException e) =>
                                                             {
                                                                 GetPictureIsExecuting = false;
                                                                 return Observable.Empty<Framework.Rest.IRestResponse>();
                                                             })
                                                             .AttachErrorHandling(this, true)
                                                             .Do(x => GetPictureIsExecuting = false)
                                                             .OfType<Framework.Rest.ValueRestResponse<System.IO.MemoryStream>>()
                                                             .Cast<Framework.Rest.ValueRestResponse<System.IO.MemoryStream>>()
                                                             .Select(response => new CardThumbnailInfo(response.Value))
                                                             .Where(response => response != null)
                                                             .Where(response => response.Stream.Length > 0)
                                                             .ObserveOnDispatcher()
                                                             .Do(result =>
                                                             {
                                                                 var image = new BitmapImage();
                                                                 image.SetSource(result.Stream);
                                                                 Thumbnail = image;
                                                             })
                                                             .Subscribe()
                                                             .DisposeWith(HardDisposable);
        }
    }
}
