/*
 * Shows a preview of a card's front and back badge images and prints one or both sides on a chosen
 * printer. The constructor loads the printer list and restores the printer name kept in permanent
 * storage, leaving IsBusy true until the images arrive. On first load, each non-null printer
 * choice is saved back to storage, and the badge query runs: its result is kept in cardBadgeInfo
 * and its streams become bitmaps on the dispatcher. Each print command prints from cardBadgeInfo,
 * raises the card's badge printing issue count, clears IsBusy and closes the window, so printing
 * relies on the query having finished.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using ImageTools.IO;
using ImageTools.IO.Bmp;
using ImageTools.IO.Jpeg;
using Indeed.Commands;
using Renvenor.Entrapass.Business.Commands.Cards;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Printing;
using Renvenor.Entrapass.Business.Queries.Cards;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.ViewModels.Commands;
using Enumerable = System.Linq.Enumerable;

namespace Renvenor.Entrapass.ViewModels.Operation.Cards {
    public class PreviewBadgePrintingViewModel : ChildWindowViewModelBase {
        public string HelpKey {
            get { return "PreviewBadgePrinting"; }
        }

        private readonly string cardId;
        private readonly string badgeLayoutId;
        /// <summary>
        /// Set by the badge query in OnLoaded; the print commands send its raw image streams and
        /// orientations, not the BitmapSource properties shown in the preview.
        /// </summary>
        private CardBadgeInfo cardBadgeInfo;

        public BitmapSource FrontImage {
            get { return GetValue(() => FrontImage); }
            private set { SetValue(() => FrontImage, value); }
        }

        public BitmapSource BackImage {
            get { return GetValue(() => BackImage); }
            private set { SetValue(() => BackImage, value); }
        }

        public IEnumerable<PrinterInformation> PrinterInformations {
            get { return GetValue(() => PrinterInformations); }
            private set { SetValue(() => PrinterInformations, value); }
        }

        /// <summary>
        /// Falls back to null when never set; a null printer disables every print command.
        /// </summary>
        public PrinterInformation SelectedPrinter {
            get { return GetValue(() => SelectedPrinter, () => null); }
            set { SetValue(() => SelectedPrinter, value); }
        }

        /// <summary>
        /// badgeLayoutId is handed unchanged to GetCardBadgesQuery in OnLoaded.
        /// </summary>
        public PreviewBadgePrintingViewModel(string cardId, string badgeLayoutId = "") {
            Decoders.AddDecoder<BmpDecoder>();
            Decoders.AddDecoder<JpegDecoder>();
            this.cardId = cardId;
            this.badgeLayoutId = badgeLayoutId;
            IsBusy = true; // disable OK button -- after OnLoaded will be enabled
            PrinterInformations = PrinterService.LoadPrinters().ToList();

            // Only a stored name that matches a loaded printer is selected; if none matches,
            // FirstOrDefault leaves SelectedPrinter null.
            if (this.Services().PermanentStorage.Contains("BadgePrinterName"))
            {
                SelectedPrinter = PrinterInformations.FirstOrDefault(x => x.PrinterName == this.Services().PermanentStorage.Restore<string>("BadgePrinterName"));
            }
        }

        protected override void OnLoaded(bool firstLoad) {
            base.OnLoaded(firstLoad);
            // The firstLoad guard makes both subscriptions once; each is disposed with
            // HardDisposable.
            if (firstLoad) {
                //save selected printer for next opening
                this
                    .ObserveProperty(() => SelectedPrinter)
                    .Where(x => x != null)
                    .Do(selectedPrinter => this.Services().PermanentStorage.Backup("BadgePrinterName", selectedPrinter.PrinterName))
                    .Subscribe()
                    .DisposeWith(HardDisposable);
                
                // cardBadgeInfo is assigned before the switch to the dispatcher, so it is filled
                // in before the bitmaps are set. A side whose stream is null keeps its image
                // property null, which keeps that side's print command disabled. IsBusy is cleared
                // only after the images are set. On error the window is closed through
                // ConfirmAndCloseCommand instead.
                new GetCardBadgesQuery(RenvenorContext, cardId, badgeLayoutId)
                    .Execute()
                    .AttachErrorHandling(this)
                    .Cast<CardBadgeDTO>()
                    .Select(x => new CardBadgeInfo(x))
                    .Do(cbi => cardBadgeInfo = cbi)
                    .ObserveOnDispatcher()
                    .If(x => x.FrontImage != null, x => FrontImage = BmpToBitmap(x.FrontImage))
                    .If(x => x.BackImage != null, x => BackImage = BmpToBitmap(x.BackImage))
                    .Do(a => IsBusy = false)
                    .Subscribe(_ => { }, ex => ConfirmAndCloseCommand.Execute(null))
                    .DisposeWith(HardDisposable);

            }
        }

        /// <summary>
        /// Loads the stream into a new BitmapImage through SetSource and returns it; the stream is
        /// not disposed here.
        /// </summary>
        private BitmapSource BmpToBitmap(MemoryStream stream) {
            var bitmapImage = new BitmapImage();
            bitmapImage.SetSource(stream);
            return bitmapImage;
        }

        public static int ReverseBytes(int value)
        {
                byte b1 = (byte)(value >> 24);
                byte b2 = (byte)(value >> 16);
                byte b3 = (byte)(value >> 8);
                byte b4 = (byte)value;

                var ba = new byte[] {b2, b3, b4, b1};

                return BitConverter.ToInt32(ba, 0);
        }

        /// <summary>
        /// SelectedPrinter and cardBadgeInfo are read when the command executes, not when it is
        /// built. The issue count is raised only after PrintBmp emits, through SelectMany. IsBusy
        /// is reset on both success and error, but the window closes only on success. CanExecute is
        /// recomputed whenever FrontImage or SelectedPrinter changes, and StartWith supplies the
        /// value they have when the command is built.
        /// </summary>
        public ICommand PrintFrontSideCommand {
            get {
                return CommandProvider.GetAsync<Unit>("PrintFrontSideCommand", builder =>
                    builder.Execute(() => {
                        IsBusy = true;
                        return PrinterService
                            .PrintBmp(SelectedPrinter.PrinterName, cardBadgeInfo.FrontImage, cardBadgeInfo.BadgeFrontOrientation)
                            .SelectMany(_ => new IncreaseBadgePrintingIssueCommand(cardId, RenvenorContext).Execute().SelectUnit())
                            .Do(_ => IsBusy = false, ex => IsBusy = false)
                            .Do(_ => ConfirmAndCloseCommand.Execute(null))
                            .AsAsyncData();
                    })
                    .CanExecute(this.ObserveProperties(() => FrontImage, () => SelectedPrinter).Select(a => FrontImage != null && SelectedPrinter != null).StartWith(FrontImage != null && SelectedPrinter != null)));
            }
        }
        /// <summary>
        /// Mirrors the front-side command but uses BackImage and BadgeBackOrientation. Its
        /// CanExecute follows BackImage and SelectedPrinter.
        /// </summary>
        public ICommand PrintBackSideCommand {
            get {
                return CommandProvider.GetAsync<Unit>("PrintBackSideCommand", builder =>
                    builder.Execute(() => {
                            IsBusy = true;
                            return PrinterService
                                .PrintBmp(SelectedPrinter.PrinterName, cardBadgeInfo.BackImage, cardBadgeInfo.BadgeBackOrientation)
                                .SelectMany(_ => new IncreaseBadgePrintingIssueCommand(cardId, RenvenorContext).Execute().SelectUnit())
                                .Do(_ => IsBusy = false, ex => IsBusy = false)
                                .Do(_ => ConfirmAndCloseCommand.Execute(null))
                                .AsAsyncData();
                    })
                    .CanExecute(this.ObserveProperties(() => BackImage, () => SelectedPrinter).Select(a => BackImage != null && SelectedPrinter != null).StartWith(BackImage != null && SelectedPrinter != null)));
            }
        }
        /// <summary>
        /// Sends both sides, each with its own orientation, in a single PrintAllBmp call, then
        /// raises the issue count once. CanExecute requires the front image, the back image and a
        /// selected printer to all be non-null.
        /// </summary>
        public ICommand PrintBothSidesCommand {
            get {
                return CommandProvider.GetAsync<Unit>("PrintBothSidesCommand", builder =>
                    builder.Execute(() => {
                            IsBusy = true;
                            return PrinterService
                                .PrintAllBmp(
                                SelectedPrinter.PrinterName,
                                cardBadgeInfo.FrontImage, cardBadgeInfo.BadgeFrontOrientation,
                                cardBadgeInfo.BackImage, cardBadgeInfo.BadgeBackOrientation)
                                .SelectMany(_ => new IncreaseBadgePrintingIssueCommand(cardId, RenvenorContext).Execute().SelectUnit())
                                .Do(_ => IsBusy = false, ex => IsBusy = false)
                                .Do(_ => ConfirmAndCloseCommand.Execute(null))
                                .AsAsyncData();
                    })
                    .CanExecute(this.ObserveProperties(() => FrontImage, () => BackImage, () => SelectedPrinter).Select(a => FrontImage != null && BackImage != null && SelectedPrinter != null)));
            }
        }
    }
}
