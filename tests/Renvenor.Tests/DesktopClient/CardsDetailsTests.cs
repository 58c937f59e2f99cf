extern alias Desktop;
extern alias StandIn;

using System;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Xml.Linq;
using Desktop::Renvenor.Entrapass.Business.Commands.Operators;
using Desktop::Renvenor.Entrapass.Business.Contexts;
using Desktop::Renvenor.Entrapass.Business.Commands.Pictures;
using Desktop::Renvenor.Entrapass.Business.Models;
using Desktop::Renvenor.Entrapass.Business.Queries.Cards;
using Desktop::Renvenor.Entrapass.Business.Queries.Pictures;
using ImageTools;
using ImageTools.IO;
using ImageTools.IO.Bmp;
using ImageTools.IO.Jpeg;
using Indeed.Commands;
using Indeed.Services;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.ImageTools;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.GlobalSearch;
using Renvenor.Entrapass.ViewModels.Operation.Cards;
using Xunit;
using Operator = Desktop::Renvenor.Entrapass.Business.Models.Operator;
using Server = StandIn::SmartService.Server;

namespace Renvenor.Tests.DesktopClient
{
    /// <summary>
    /// The desktop client's card details after a login, against the SmartService stand-in with
    /// the program's seed: the HID mobile access window, the picture, the door access list and the
    /// global search's view models (their WPF views cannot run under Mono).
    /// </summary>
    public class CardsDetailsTests : IClassFixture<CardsTests.StandInWithSeed>
    {
        private readonly Server server;

        public CardsDetailsTests(CardsTests.StandInWithSeed fixture)
        {
            server = fixture.Server;
            SmartServiceFixture.StartClient(fixture.Server);
            RenvenorContext.Instance.Operator = Operator.Empty;
            RenvenorContext.Instance.OriginalEndpointAddress = fixture.Server.BaseAddress;
            RenvenorContext.Instance.CurrentEndPointAddressInfo = null;
            new LoginCommand(RenvenorContext.Instance, "admin", "admin").Execute().Wait();
        }

        private static void WaitFor(Func<bool> condition)
        {
            var deadline = DateTime.UtcNow.AddSeconds(30);
            while (!condition() && DateTime.UtcNow < deadline)
                Thread.Sleep(20);
            Assert.True(condition());
        }

        /// <summary>
        /// The seeded card 1 has HID mobile access with a part number in stock and no HID user yet:
        /// the invitation is sent for that part number, and the reloaded information shows it with
        /// the advanced menu.
        /// </summary>
        [Fact]
        public void HidInvitationIsSent()
        {
            var window = new HidWindowViewModel(new CardInfo { Id = "1" }, ChildWindowMode.Edit);
            WaitFor(() => !window.IsBusy && window.SelectedPartNumber != null);
            Assert.Equal("MID-SUB-T100", window.SelectedPartNumber.PartNumberName);
            Assert.False(window.ShowAdvancedMenu);

            window.SendInvIssueCommand.Execute(null);
            // The reload opens the mobile ID panel just after it shows the advanced menu.
            WaitFor(() => window.ShowAdvancedMenu && RenvenorContext.Instance.OperatorSpaces.MobileIdIsOpen && !window.IsBusy);
            var invitation = Assert.Single(window.HidServiceInformation.HidMobileAccess.HidUserInformation.UserInvitationList);
            Assert.StartsWith("MID-SUB-T100-1-", invitation.InvitationCode);
        }

        /// <summary>
        /// A card holder whose only part number has no stock left: sending the invitation and the
        /// mobile ID sends nothing, and the window is not left busy.
        /// </summary>
        [Fact]
        public void HidInvitationWithNoPartNumberInStockSendsNothing()
        {
            server.Put("HIDMobileAccessGetUserInformation", "3", XElement.Parse("<HIDServiceInformation><ID>3</ID><CardID>3</CardID><HIDMobileAccess><PartNumberList><PartNumber><ID>1</ID><PartNumberName>MID-SUB-T100</PartNumberName><AvailableQty>0</AvailableQty></PartNumber></PartNumberList></HIDMobileAccess></HIDServiceInformation>"));
            var window = new HidWindowViewModel(new CardInfo { Id = "3" }, ChildWindowMode.Edit);
            WaitFor(() => !window.IsBusy && window.HidServiceInformation != null);
            Assert.Null(window.SelectedPartNumber);
            var sent = server.RequestCount("HIDMobileAccessSendInviteAndIssueMobileId");
            var ended = ((IAsyncCommand)window.SendInvIssueMobIdCommand).IsBusy.SkipWhile(busy => !busy).FirstAsync(busy => !busy).Replay(1);
            ended.Connect();

            window.SendInvIssueMobIdCommand.Execute(null);

            ended.Timeout(TimeSpan.FromSeconds(30)).Wait();
            Assert.False(window.IsBusy);
            Assert.Equal(sent, server.RequestCount("HIDMobileAccessSendInviteAndIssueMobileId"));
        }

        /// <summary>
        /// A card's new picture, an image file made here (BMP, 1280 pixels wide): the picture
        /// window's save re-encodes it with ImageTools (640 pixels wide, JPEG; its webcam and
        /// Telerik bitmap are WPF types Mono cannot load, so the test runs its ImageTools steps),
        /// the card's picture is saved and read back.
        /// </summary>
        [Fact]
        public void CardPictureIsChanged()
        {
            var file = Path.Combine(Path.GetTempPath(), "d3-picture-" + Guid.NewGuid().ToString("N") + ".bmp");
            using (var bitmap = new System.Drawing.Bitmap(1280, 960))
                bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Bmp);
            Decoders.AddDecoder<BmpDecoder>();
            var image = new ExtendedImage();
            using (var source = File.OpenRead(file))
                image.SetSource(source);
            DataFileInfo picture = null;
            image.LoadingCompleted += (o, e) =>
            {
                var destination = new MemoryStream();
                new JpegEncoder().Encode(ExtendedImage.Resize(image, 640, new NearestNeighborResizer()), destination);
                picture = new DataFileInfo(destination, ".jpg");
            };
            Assert.NotNull(picture);

            picture.Stream.Position = 0;
            new SaveCardPictureCommand(RenvenorContext.Instance, picture.Stream, "3", picture.Extension).Execute().Wait();
            var stored = (IValueRestResponse<MemoryStream>)new LoadPictureQuery("3", RenvenorContext.Instance).Execute().Wait();
            using (var saved = System.Drawing.Image.FromStream(stored.Value))
            {
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg.Guid, saved.RawFormat.Guid);
                Assert.Equal(640, saved.Width);
                Assert.Equal(480, saved.Height);
            }
            File.Delete(file);
        }

        /// <summary>
        /// A card holder granted the front door directly (on site 1, schedule Always) is found by
        /// its card number; its details list that door with the schedule. The search window's
        /// command goes through Indeed's ObserveOnDispatcher (its CanExecute), which Mono does not
        /// implement: the test runs the query it runs.
        /// </summary>
        [Fact]
        public void GlobalFindCardByNumber()
        {
            ServiceProvider.Instance.Resolve<ICardService>().AddCard(RenvenorContext.Instance.Operator.SdKey, new CardDTO
            {
                UserName = "Grace Direct",
                CardNumber = "00003:00031",
                CardDoorAccessList = new[] { new CardDoorAccessDTO { SiteID = "1", DoorID = "1", ScheduleID = "1" } }
            }).Wait();

            var found = new GetGlobalFindCardsQuery(RenvenorContext.Instance, "00003:00031", 10, "0", "0", "").Execute().Wait();
            var card = new GlobalFindCardViewModel(Assert.Single(found));
            card.Initialize();
            WaitFor(() => card.CardAccessLevelItemViewModels != null && !card.IsBusy);

            Assert.Equal("Grace Direct", card.CardInfo.UserName);
            var item = Assert.Single(card.CardAccessLevelItemViewModels);
            Assert.Equal("Front door", item.LightComponentOfDoorInfo.Description);
            Assert.Equal("Always", item.LightComponentOfScheduleInfo.Description);
            Assert.Equal("1", item.GatewaySiteInfo.Id);
        }

        /// <summary>
        /// The seeded card 1 opens the front door always and the back door in office hours. Its
        /// window's load (CardDoorAccessListWindowViewModel.OnLoaded) shows the holder's picture
        /// through Indeed's ObserveOnDispatcher, which Mono does not implement: the test runs the
        /// query the window runs.
        /// </summary>
        [Fact]
        public void CardDoorAccessList()
        {
            var doors = new LoadCardDoorAccessQuery(RenvenorContext.Instance, "1").Execute().Wait().ToArray();

            Assert.Equal(new[] { "Front door", "Back door" }, doors.Select(d => d.DoorDescription));
            Assert.Equal(new[] { "Always", "Office hours" }, doors.Select(d => d.ScheduleDescription));
            Assert.All(doors, d => Assert.Equal("Main site", d.SiteDescription));
        }
    }
}
