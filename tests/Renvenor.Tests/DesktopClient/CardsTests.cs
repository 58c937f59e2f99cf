/*
 * Exercises the desktop client's card screens against a SmartService server started once per test
 * class from the seed file. Before every test the constructor points the shared RenvenorContext at
 * that server and logs in with the login command. Helpers then drive view models directly: Load
 * runs the page's filter command and waits for its card list, and Add saves a new card through the
 * card window and waits for it to close. Because the server lives for the whole class, cards added
 * by one test stay visible to the next, so each test searches for holder names no other test uses.
 */
extern alias Desktop;
extern alias StandIn;

using System;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using Desktop::Renvenor.Entrapass.Business.Commands.Operators;
using Desktop::Renvenor.Entrapass.Business.Contexts;
using Desktop::Renvenor.Entrapass.Business.Models;
using Desktop::Renvenor.Entrapass.Business.Queries.Cards;
using Renvenor.Entrapass.Entities;
using Indeed.Services;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Rest;
using Operator = Desktop::Renvenor.Entrapass.Business.Models.Operator;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Operation.Cards;
using Xunit;
using Server = StandIn::SmartService.Server;

namespace Renvenor.Tests.DesktopClient
{
    /// <summary>
    /// The desktop client's cards after a login, against the SmartService
    /// stand-in: the card list page and the card window's view models (their WPF views cannot run
    /// under Mono).
    /// </summary>
    public class CardsTests : IClassFixture<CardsTests.StandInWithSeed>
    {
        /// <summary>
        /// The stand-in with the program's seed (SmartServiceSeed.xml), which holds the card
        /// filters and types the card list names.
        /// </summary>
        public sealed class StandInWithSeed : IDisposable
        {
            /// <summary>
            /// The seed path is taken from the test's base directory, so SmartServiceSeed.xml must
            /// sit next to the test assembly.
            /// </summary>
            public StandInWithSeed()
            {
                Server = new Server(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SmartServiceSeed.xml"));
                Server.Start();
            }

            public Server Server { get; private set; }

            public void Dispose()
            {
                Server.Dispose();
            }
        }

        public CardsTests(StandInWithSeed fixture)
        {
            // RenvenorContext is a singleton shared by all tests, so its operator and current
            // endpoint are reset before logging in again.
            SmartServiceFixture.StartClient(fixture.Server);
            RenvenorContext.Instance.Operator = Operator.Empty;
            RenvenorContext.Instance.OriginalEndpointAddress = fixture.Server.BaseAddress;
            RenvenorContext.Instance.CurrentEndPointAddressInfo = null;
            // The login window's command runs this command; the window itself is not opened here.
            new LoginCommand(RenvenorContext.Instance, "admin", "admin").Execute().Wait();
        }

        private static void WaitFor(Func<bool> condition)
        {
            // Polls every 20 ms for at most 30 seconds and then asserts the condition once more,
            // so a timeout fails the test instead of hanging it.
            var deadline = DateTime.UtcNow.AddSeconds(30);
            while (!condition() && DateTime.UtcNow < deadline)
                Thread.Sleep(20);
            Assert.True(condition());
        }

        private static CardDataRowInfo[] Load(CardsViewModel page, string filter)
        {
            // Cards is cleared first so the wait below sees the result of this filter, not the
            // list left by the previous call.
            page.Cards = null;
            page.FilterText = filter;
            page.FilterCommand.Execute(null);
            WaitFor(() => page.Cards != null);
            return page.Cards.ToArray();
        }

        private static void Add(string userName, string cardNumber)
        {
            // Type and filter id "1" and access level 3 on gateway site 1 refer to the seed's
            // records; the list test expects the names "Employees" and "Permanent" back for them.
            var window = new CardWindowViewModel(new CardInfo { UserName = userName, CardNumber = cardNumber, CardType = "1", CardFilter = "1" }, ChildWindowMode.Add);
            window.CardInfo.CardAccessLevels.Add(new CardAccessLevelInfo { GatewaySiteId = "1", AccessLevelId = "3" });
            WindowResultArgs closed = null;
            // The save is asynchronous; the window closing is the signal that it finished, and its
            // result must be OK.
            window.OnClose.Subscribe(result => closed = result);
            window.SaveCommand.Execute(null);
            WaitFor(() => closed != null);
            Assert.Equal(WindowResult.OK, closed.WindowResult);
        }

        [Fact]
        public void CardListLoadsAndFilters()
        {
            Add("Filter Holder", "00042:00042");
            var page = new CardsViewModel();

            var all = Load(page, "");
            // The seeded card names no filter or type: empty names, not null.
            Assert.Contains(all, c => c.UserName == "Jane Doe" && c.CardTypeName == string.Empty && c.CardFilterName == string.Empty);
            // The filter matches part of the holder name regardless of case: "filter hold" finds
            // only the card added above.
            var found = Load(page, "filter hold");
            var card = Assert.Single(found);
            Assert.Equal("00042:00042", card.CardNumber);
            Assert.Equal("Employees", card.CardFilterName);
            Assert.Equal("Permanent", card.CardTypeName);
            Assert.Empty(Load(page, "nobody has this"));
        }

        [Fact]
        public void AddedCardIsReadBack()
        {
            Add("Joan Added", "00007:12345");
            var row = Load(new CardsViewModel(), "Joan Added").Single();

            // The card is fetched again by the row's id so the access level is checked as stored
            // by the server, not as held by the window.
            var card = new CardInfo((CardDTO)new GetCardQuery(RenvenorContext.Instance, row.ID).Execute().Wait());
            Assert.Equal("Joan Added", card.UserName);
            Assert.Equal("00007:12345", card.CardNumber);
            var level = Assert.Single(card.CardAccessLevels);
            Assert.Equal("3", level.AccessLevelId);
            Assert.Equal("1", level.GatewaySiteId);
        }

        /// <summary>
        /// A file of cards: one added with a picture (an image file made here), the seeded one
        /// updated, one deleted that does not exist (the server's error shows on it).
        /// </summary>
        [Fact]
        public void ImportCardsFromAFile()
        {
            var folder = Path.Combine(Path.GetTempPath(), "d3-import-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var picture = Path.Combine(folder, "face.png");
            using (var bitmap = new System.Drawing.Bitmap(4, 4))
                bitmap.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
            var file = Path.Combine(folder, "cards.csv");
            // A row with an empty Action is expected to give an Add result; results come back in
            // file order.
            File.WriteAllText(file, "Action,ID,UserName,CardNumber,Picture\n"
                + ",,Imported Holder,00099:00001," + picture + "\n"
                + "Update,1,Jane Doe,00001:00009,\n"
                + "Delete,999,,,\n");

            var window = new ImportCardsWindowViewModel { ImportFile = new FileInfo(file) };
            window.ImportCommand.Execute(null);
            // The import is asynchronous; it is complete once every row shows its result.
            WaitFor(() => window.ImportedCards != null && window.ImportedCards.All(c => c.IsResultVisible));

            var results = window.ImportedCards.Select(c => c.ResultType).ToArray();
            Assert.Equal(new[] { ImportCardActionResultType.Add, ImportCardActionResultType.Update, ImportCardActionResultType.Error }, results);
            var added = Load(new CardsViewModel(), "Imported Holder").Single();
            var stored = (IValueRestResponse<MemoryStream>)ServiceProvider.Instance.Resolve<IPictureService>()
                .GetPicture(RenvenorContext.Instance.Operator.SdKey, added.ID).Wait();
            // The picture must come back byte for byte, so the server is expected to store the PNG
            // unchanged.
            Assert.Equal(File.ReadAllBytes(picture), stored.Value.ToArray());
            Assert.Equal("00001:00009", Load(new CardsViewModel(), "Jane Doe").Single().CardNumber);
            Directory.Delete(folder, true);
        }
    }
}
