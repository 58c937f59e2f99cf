extern alias Desktop;

using System;
using System.Drawing;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using Desktop::Renvenor.Entrapass.Business.Commands.Cards;
using Desktop::Renvenor.Entrapass.Business.Commands.Operators;
using Desktop::Renvenor.Entrapass.Business.Printing;
using Desktop::Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Enums;
using Desktop::Renvenor.Entrapass.Business.Models;
using Desktop::Renvenor.Entrapass.Business.Queries.Cards;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Printer;
using Renvenor.Entrapass.ViewModels.Operation.Cards;
using Xunit;
using Operator = Desktop::Renvenor.Entrapass.Business.Models.Operator;

namespace Renvenor.Tests.DesktopClient
{
    /// <summary>
    /// The desktop client's card details and badge preview after the login of the seed's badge
    /// desk operator (who may print and request badges), against the SmartService stand-in.
    /// </summary>
    public class CardBadgeTests : IClassFixture<CardsTests.StandInWithSeed>
    {
        private readonly CardsTests.StandInWithSeed fixture;

        public CardBadgeTests(CardsTests.StandInWithSeed fixture)
        {
            this.fixture = fixture;
            SmartServiceFixture.StartClient(fixture.Server);
            RenvenorContext.Instance.Operator = Operator.Empty;
            RenvenorContext.Instance.OriginalEndpointAddress = fixture.Server.BaseAddress;
            RenvenorContext.Instance.CurrentEndPointAddressInfo = null;
            new LoginCommand(RenvenorContext.Instance, "badges", "badges").Execute().Wait();
        }

        private static void WaitFor(Func<bool> condition)
        {
            var deadline = DateTime.UtcNow.AddSeconds(30);
            while (!condition() && DateTime.UtcNow < deadline)
                Thread.Sleep(20);
            Assert.True(condition());
        }

        /// <summary>
        /// John Smith's card, picked in the card list, shows its two numbers (the second with its end
        /// date), its transaction, and, its badge being requested, the preview and the activation.
        /// </summary>
        [Fact]
        public void CardDetailsLoad()
        {
            var page = new CardsViewModel { FilterText = "John Smith" };
            page.FilterCommand.Execute(null);
            WaitFor(() => page.Cards != null);

            var details = new CardViewModel();
            details.LoadCardDetails(page.Cards.Single(), null);
            WaitFor(() => details.CardItems != null);

            Assert.Equal("2", details.CardId);
            Assert.Equal(new[] { "00001:00002", "00001:00012" }, details.CardItems.Select(i => i.Number));
            Assert.Equal(new DateTime(2027, 1, 31), details.CardItems.Last().EndDate);
            Assert.Equal("Access granted, Front door", Assert.Single(details.Transactions).Description);
            Assert.Equal(PrintCardState.SentForRequest, details.CardRelatedInfos.PrintCardState);
            Assert.True(details.CanExecuteShowPreviewBadgeCommand);
            Assert.True(details.IsBadgeActivateVisible);
        }

        /// <summary>
        /// The badge preview of John Smith's card: the window lists the installed printers, and its
        /// load (through Indeed's ObserveOnDispatcher and a WPF bitmap, which Mono cannot run) reads
        /// the badge the query below gives: a horizontal front and a vertical back, both BMP.
        /// </summary>
        [Fact]
        public void BadgePreviewOfACard()
        {
            var preview = new PreviewBadgePrintingViewModel("2");
            Assert.NotNull(preview.PrinterInformations);
            Assert.Null(preview.SelectedPrinter);

            var badge = new CardBadgeInfo((CardBadgeDTO)new GetCardBadgesQuery(RenvenorContext.Instance, "2", "").Execute().Wait());
            Assert.Equal(PageOrientation.Horizontal, badge.BadgeFrontOrientation);
            Assert.Equal(PageOrientation.Vertical, badge.BadgeBackOrientation);
            using (var front = Image.FromStream(badge.FrontImage))
                Assert.Equal(new Size(8, 5), front.Size);
            using (var back = Image.FromStream(badge.BackImage))
                Assert.Equal(new Size(5, 8), back.Size);
        }

        /// <summary>
        /// The preview's print of the front side: the badge printer (035) prints it on the CUPS
        /// queue PDF that .ci/run sets up, then the server counts one more badge printed for the card.
        /// </summary>
        [Fact]
        public void BadgeFrontSideIsPrinted()
        {
            var badge = new CardBadgeInfo((CardBadgeDTO)new GetCardBadgesQuery(RenvenorContext.Instance, "2", "").Execute().Wait());

            PrinterService.PrintBmp("PDF", badge.FrontImage, badge.BadgeFrontOrientation)
                .SelectMany(_ => new IncreaseBadgePrintingIssueCommand("2", RenvenorContext.Instance).Execute())
                .Wait();

            Assert.Equal("2", (string)Assert.Single(fixture.Server.Stored("NewBadgePrinted")).Element("cardId"));
        }
    }
}
