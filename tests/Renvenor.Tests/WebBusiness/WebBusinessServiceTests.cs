/*
 * Runs the web business services as the application resolves them from Config.Services. The
 * constructor registers a fresh SmartServiceContext and a UserSpaceRepository rooted in a
 * temporary folder for each test. Every test starts its own SmartService.Server, then connects,
 * saves systems, adds and lists card holders, unlocks doors, reads server settings, or exports CSV
 * and PDF files into that folder. Dispose deletes the folder. Get resolves every service from the
 * static Config.Services.
 */
extern alias StandIn;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CsvHelper.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.Business.Models.Export;
using Renvenor.Entrapass.Web.Business.Services;
using Renvenor.Entrapass.Web.Configuration;
using Renvenor.Entrapass.Web.Server.Business.Models;
using Xunit;

namespace Renvenor.Tests.WebBusiness
{
    /// <summary>
    /// The Web UI's business services as 041 resolves them from Config.Services, against the
    /// SmartService stand-in; each test has its own session and user space folder.
    /// </summary>
    public class WebBusinessServiceTests : IDisposable
    {
        /// <summary>
        /// Started in the constructor and disposed in Dispose, so each test talks to its own
        /// server.
        /// </summary>
        private readonly StandIn::SmartService.Server server = new StandIn::SmartService.Server();
        /// <summary>
        /// A unique folder per test instance, so saved systems and exports never mix between tests.
        /// </summary>
        private readonly string userSpace = Path.Combine(Path.GetTempPath(), "webbusiness-" + Guid.NewGuid().ToString("N"));
        private readonly CancellationToken none = CancellationToken.None;

        public WebBusinessServiceTests()
        {
            server.Start();
            Config.ConfigureServices(services =>
            {
                // Registered as singletons, so every service resolved through Get shares this
                // context and this folder.
                services.AddSingleton<ISmartServiceContext>(new SmartServiceContext());
                services.AddSingleton(new UserSpaceRepository(userSpace));
            });
        }

        public void Dispose()
        {
            server.Dispose();
            if (Directory.Exists(userSpace))
            {
                Directory.Delete(userSpace, true);
            }
        }

        private static T Get<T>() => Config.Services.GetService<T>();

        /// <summary>
        /// Supplies both the server's base address and its SmartService endpoint, together with the
        /// credentials that connecting logs in with.
        /// </summary>
        private SystemModel StandInSystem() => new SystemModel
        {
            Name = "Stand-in",
            ServerUri = new Uri(server.BaseAddress),
            ServerSettings = new ServerSettingsModel { SmartServiceEndPointAddress = server.SmartServiceAddress },
            Username = "admin",
            Password = "admin"
        };

        private Task ConnectAsync() => Get<SystemService>().ConnectAsync(StandInSystem(), none);

        [Fact]
        public async Task SystemIsSavedListedConnectedAndLoggedOut()
        {
            var systems = Get<SystemService>();
            await systems.AddAsync(StandInSystem(), none);

            // Saving assigns a non-empty Id and writes the list to systems/systems.json under the
            // user space folder.
            var saved = (await systems.GetListAsync(none)).Single();
            Assert.Equal("Stand-in", saved.Name);
            Assert.NotEqual(Guid.Empty, saved.Id);
            Assert.True(File.Exists(Path.Combine(userSpace, "systems", "systems.json")));

            await systems.ConnectAsync(saved, none);
            var context = Get<ISmartServiceContext>();
            Assert.Equal("Administrator", context.SmartService.Operator.OperatorName);
            // A connection made through SystemService leaves AutoRelogin off, whereas the bare
            // context in the context tests relogs on a timeout.
            Assert.False(context.SmartService.Options.AutoRelogin);

            await systems.LogoutAsync(none);
            Assert.Null(context.SmartService.Operator);
            // Logout ends the session on the server as well as on the client.
            Assert.False(server.HasSession("admin"));
        }

        [Fact]
        public async Task ServerSettingsAreReadFromTheWebServer()
        {
            // The settings are read from the web server's base address and must name the
            // SmartService address the server serves.
            var settings = await Get<ServerService>().GetSettingsAsync(new Uri(server.BaseAddress), none);

            Assert.Equal(server.SmartServiceAddress, settings.SmartServiceEndPointAddress);
            Assert.Equal("EntraPass Web", settings.WelcomeMessage);
        }

        [Fact]
        public async Task CardHolderIsAddedAndListed()
        {
            await ConnectAsync();
            var cardHolders = Get<CardHolderService>();

            var card = new CardModel { UserName = "Ada Lovelace", CardNumber = "00042:10001" };
            // The add has to fill in card.Id, which the list and the read below look for.
            Assert.True(await cardHolders.AddAsync(card, none));

            var listed = await cardHolders.GetListAsync(CardExtraFieldType.None, new CardOptions(), none);
            Assert.Contains(listed, c => c.Id == card.Id);
            Assert.Equal("00042:10001", (await cardHolders.GetAsync(card.Id, none)).CardNumber);
        }

        [Fact]
        public async Task DoorsOfAControllerAreUnlocked()
        {
            await ConnectAsync();
            var doors = Get<DoorService>();

            // Lists the doors of owner id 1 with the standard extra fields.
            var listed = (await doors.GetListOwnerAsync(1, false, DoorExtraFieldType.Standard, none)).ToList();

            Assert.NotEmpty(listed);
            // Unlocks every listed door in one call. After logout the same call has to fail, with
            // any exception type.
            await doors.UnlockAsync(listed.Select(d => d.Id), none);
            await Get<SystemService>().LogoutAsync(none);
            await Assert.ThrowsAnyAsync<Exception>(() => doors.UnlockAsync(listed.Select(d => d.Id), none));
        }

        /// <summary>
        /// Wraps a CardModel so that the CSV map can reach its nested properties.
        /// </summary>
        public class CardRow : ModelBase
        {
            public CardModel Model { get; set; } = new CardModel();
        }

        public sealed class CardRowMap : ClassMap<CardRow>
        {
            public CardRowMap()
            {
                // Index fixes the column order and Name the header text; the read-back below uses
                // the same map.
                Map(m => m.Model.CardNumber).Index(0).Name("CardNumber");
                Map(m => m.Model.UserName).Index(1).Name("UserName");
            }
        }

        [Fact]
        public async Task CardHoldersAreWrittenToCsvAndReadBack()
        {
            Directory.CreateDirectory(userSpace);
            string path = Path.Combine(userSpace, "cards.csv");
            // The second name contains a comma, so the writer has to quote it for the columns to
            // split correctly when read back. Each card number ends in its row index, 0 or 1.
            var rows = new[] { "Ada Lovelace", "Grace Hopper, Jr." }
                .Select((name, i) => new CardRow { Model = new CardModel { UserName = name, CardNumber = "00001:0000" + i } }).ToList();
            var progress = new List<double>();
            bool finished = false;

            // Progress is reported per row, so two rows give 50 and then 100 percent. The
            // completion callback sets finished.
            await Get<ImportExportService>().ExportToCsvAsync<CardRow, CardRowMap>(path, none, rows,
                p => progress.Add(p.CurrentPercentage), (s, e) => finished = true, true);

            Assert.Equal(new[] { 50d, 100d }, progress);
            Assert.True(finished);
            // Read with the same class map, so the headers and indexes match those that were
            // written.
            using (var reader = new CCsvReader<CardRow>(new StreamReader(path)))
            {
                reader.Configuration.RegisterClassMap<CardRowMap>();
                var read = reader.GetRecords<CardRow>().ToList();
                Assert.Equal(rows.Select(r => r.Model.UserName), read.Select(r => r.Model.UserName));
                Assert.Equal(rows.Select(r => r.Model.CardNumber), read.Select(r => r.Model.CardNumber));
            }
        }

        [Fact]
        public void DoorAccessIsExportedAsPdf()
        {
            Directory.CreateDirectory(userSpace);
            // One content block holding one table: a header row and a single body row of two
            // cells.
            var export = new ExportModel
            {
                Title = "Door access",
                Path = Path.Combine(userSpace, "access.pdf"),
                ExportContentModels = new[]
                {
                    new ExportContentModel
                    {
                        ExportDataModels = new[]
                        {
                            new ExportDataModel { Header = new[] { "Door", "Schedule" }, Body = new[] { new object[] { "Front door", "Always" } } }
                        }
                    }
                }
            };

            Get<ImportExportService>().ExportToPDF(export, false);

            // A PDF file begins with the ASCII bytes %PDF, so the first four bytes show that a PDF
            // was written.
            Assert.StartsWith("%PDF", Encoding.ASCII.GetString(File.ReadAllBytes(export.Path), 0, 4));
        }
    }
}
