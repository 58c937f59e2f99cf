extern alias Desktop;
extern alias StandIn;

using System;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using Desktop::Renvenor.Entrapass.Business.Contexts;
using Desktop::Renvenor.Entrapass.Business.Models;
using Desktop::Renvenor.Entrapass.Business.Queries.Cards;
using Indeed.DataStorage;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework;
using Operator = Desktop::Renvenor.Entrapass.Business.Models.Operator;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Login;
using Renvenor.Entrapass.ViewModels.Operation.Cards;
using Xunit;
using Server = StandIn::SmartService.Server;

namespace Renvenor.Tests.DesktopClient
{
    /// <summary>
    /// The desktop client's cards (D3) after a login as App starts it, against the SmartService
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
            ServerConfig.Set(ServerConfigKeys.EndPointServiceAddress, fixture.Server.SmartServiceAddress);
            DataStorageRepository.Instance.Register(DataStorageType.Permanent, () => new MemoryStorage());
            DataStorageRepository.Instance.Register(DataStorageType.Temporary, () => new MemoryStorage());
            Entrapass.Framework.Module.Initialize();
            Desktop::Renvenor.Entrapass.Business.Module.Initialize();
            Entrapass.Client.Module.Initialize();
            Entrapass.ViewModels.Module.Initialize();
            RenvenorContext.Instance.Operator = Operator.Empty;
            RenvenorContext.Instance.OriginalEndpointAddress = fixture.Server.BaseAddress;
            RenvenorContext.Instance.CurrentEndPointAddressInfo = null;
            var login = new LoginInfoViewModel { UserName = "admin", Password = "admin" };
            login.LoginCommand.Execute(null);
            WaitFor(() => !login.IsBusy && RenvenorContext.Instance.Operator != Operator.Empty);
        }

        private static void WaitFor(Func<bool> condition)
        {
            var deadline = DateTime.UtcNow.AddSeconds(30);
            while (!condition() && DateTime.UtcNow < deadline)
                Thread.Sleep(20);
            Assert.True(condition());
        }

        private static CardDataRowInfo[] Load(CardsViewModel page, string filter)
        {
            page.Cards = null;
            page.FilterText = filter;
            page.FilterCommand.Execute(null);
            WaitFor(() => page.Cards != null);
            return page.Cards.ToArray();
        }

        private static void Add(string userName, string cardNumber)
        {
            var window = new CardWindowViewModel(new CardInfo { UserName = userName, CardNumber = cardNumber, CardType = "1", CardFilter = "1" }, ChildWindowMode.Add);
            window.CardInfo.CardAccessLevels.Add(new CardAccessLevelInfo { GatewaySiteId = "1", AccessLevelId = "3" });
            WindowResultArgs closed = null;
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
            Assert.Contains(all, c => c.UserName == "Jane Doe");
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
            Add("John Smith", "00007:12345");
            var row = Load(new CardsViewModel(), "John Smith").Single();

            var card = new CardInfo((CardDTO)new GetCardQuery(RenvenorContext.Instance, row.ID).Execute().Wait());
            Assert.Equal("John Smith", card.UserName);
            Assert.Equal("00007:12345", card.CardNumber);
            var level = Assert.Single(card.CardAccessLevels);
            Assert.Equal("3", level.AccessLevelId);
            Assert.Equal("1", level.GatewaySiteId);
        }
    }
}
