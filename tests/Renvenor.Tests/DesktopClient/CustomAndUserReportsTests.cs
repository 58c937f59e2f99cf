extern alias Desktop;
extern alias StandIn;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reflection;
using Desktop::Renvenor.Entrapass.Business.Commands.Operators;
using Desktop::Renvenor.Entrapass.Business.Contexts;
using Desktop::Renvenor.Entrapass.Business.Events;
using Desktop::Renvenor.Entrapass.Business.Models;
using Desktop::Renvenor.Entrapass.Business.Queries.Cards;
using Desktop::Renvenor.Entrapass.Business.Queries.Reports;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.ViewModels.Operation.Reports;
using Renvenor.Entrapass.ViewModels.Operation.Reports.Components;
using Renvenor.Entrapass.ViewModels.Operation.Reports.CustomReport;
using Renvenor.Entrapass.ViewModels.Operation.Reports.Users;
using Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Selections;
using Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Types;
using Renvenor.Entrapass.Views.Operation.Reports;
using Xunit;
using Operator = Desktop::Renvenor.Entrapass.Business.Models.Operator;
using Server = StandIn::SmartService.Server;

namespace Renvenor.Tests.DesktopClient
{
    /// <summary>
    /// The desktop client's custom and users report wizards after a login as admin, against the SmartService
    /// stand-in with the program's seed. The wizards' windows and grids are WPF and cannot run under Mono.
    /// </summary>
    public class CustomAndUserReportsTests : IClassFixture<CardsTests.StandInWithSeed>
    {
        private static readonly DateTime Day = new DateTime(2024, 1, 5);

        private readonly Server server;

        public CustomAndUserReportsTests(CardsTests.StandInWithSeed fixture)
        {
            server = fixture.Server;
            SmartServiceFixture.StartClient(server);
            RenvenorContext.Instance.Operator = Operator.Empty;
            RenvenorContext.Instance.OriginalEndpointAddress = server.BaseAddress;
            RenvenorContext.Instance.CurrentEndPointAddressInfo = null;
            new LoginCommand(RenvenorContext.Instance, "admin", "admin").Execute().Timeout(TimeSpan.FromSeconds(30)).Wait();
            global::Indeed.Services.ServiceProvider.Instance.Register<IExportManager>(c => new ExportManager());
        }

        /// <summary>
        /// The custom report wizard over the seeded day, offering the server's reports as its page does, the report
        /// "Daily access" chosen; the export's document is the view's.
        /// </summary>
        private static CustomReportViewModel CustomReport()
        {
            var reports = new LoadReportsQuery(RenvenorContext.Instance).Execute().Timeout(TimeSpan.FromSeconds(30)).Wait();
            var wizard = new CustomReportViewModel(new CustomReportInformationSource(reports), "CustomReport")
            {
                StartDate = Day,
                EndDate = Day
            };
            Assert.Equal(new[] { "Card list", "Daily access" }, wizard.AvailableReports.Select(report => report.Description));
            wizard.SelectedReport = wizard.AvailableReports.Single(report => report.ID == "1");
            wizard.ReportExporterViewModel.ExportDocumentContext = new Document();
            return wizard;
        }

        private static void WaitForStep(CustomReportViewModel wizard, int step)
        {
            Observable.Interval(TimeSpan.FromMilliseconds(50)).Where(_ => wizard.Step == step).Timeout(TimeSpan.FromSeconds(30)).FirstAsync().Wait();
        }

        private static T WaitFor<T>(Func<T> value) where T : class
        {
            return Observable.Interval(TimeSpan.FromMilliseconds(50)).Select(_ => value()).Where(v => v != null)
                .Timeout(TimeSpan.FromSeconds(30)).FirstAsync().Wait();
        }

        /// <summary>
        /// Next asks the chosen report over the day; the server runs it, its events come through the session's
        /// event stream to the report watcher, and the wizard shows the rows on its last step.
        /// </summary>
        [Fact]
        public void ACustomReportRunOverAPeriodShowsItsRows()
        {
            // The report watcher is the program's, shared by every wizard: a closed wizard leaves it.
            using (var wizard = CustomReport())
            {
                wizard.NextButtonCommand.Execute(null);
                WaitForStep(wizard, 3);

                Assert.Equal(new[] { "2024-01-05 Access granted" }, wizard.ReportData.Select(row => row.EventDate + " " + row.EventText));
            }
        }

        [Fact]
        public void ACustomReportSentByEmailReachesTheServer()
        {
            using (var wizard = CustomReport())
            {
                wizard.IsEmailOutputMethodSelected = true;
                wizard.DestinationEmailCSV = "guard@example.com";

                wizard.NextButtonCommand.Execute(null);
                WaitForStep(wizard, 3);

                var sent = server.ReportMailsSent().Last();
                Assert.StartsWith("SendReportByEmail?", sent);
                Assert.Contains("reportID=1", sent);
                Assert.Contains("email=guard@example.com", sent);
                Assert.Null(wizard.ErrorMessage);
            }
        }

        /// <summary>
        /// The custom report asks for an e-mail address before sending, and for an end after the start.
        /// </summary>
        [Fact]
        public void ACustomReportIsNotAskedWithoutAnAddressOrWithAnEndBeforeItsStart()
        {
            using (var wizard = CustomReport())
            {
                wizard.IsEmailOutputMethodSelected = true;
                var sent = server.ReportMailsSent().Count;

                wizard.NextButtonCommand.Execute(null);
                Assert.NotNull(wizard.ErrorMessage);

                wizard.IsLocalOutputMethodSelected = true;
                wizard.StartDate = Day.AddDays(1);
                wizard.NextButtonCommand.Execute(null);

                Assert.NotNull(wizard.ErrorMessage);
                Assert.Equal(1, wizard.Step);
                Assert.Null(wizard.ReportId);
                Assert.Equal(sent, server.ReportMailsSent().Count);
            }
        }

        /// <summary>
        /// The users report page as its view loads it.
        /// </summary>
        private sealed class UsersReport : UsersReportViewModel
        {
            public UsersReport()
            {
                OnLoaded(true);
            }
        }

        /// <summary>
        /// The users report by access level: the access level "All doors" of site 1 chosen (a site's levels come
        /// all chosen), Next reads the card holders by access level for the card selection step. The transfer and
        /// result steps hold UserReportRow, whose picture is a WPF BitmapImage: they do not load under Mono, so
        /// the test reads the holders the selection step hands on to them.
        /// </summary>
        [Fact]
        public void AUsersReportByAccessLevelReadsTheCardHoldersOfTheLevel()
        {
            var wizard = new UsersReport();
            var type = (ComponentListReportTypeViewModel)wizard.CurrentStep;
            var byAccessLevel = type.ComponentReportTypeViewModels.OfType<AccessLevelsSelectionForUsersReportViewModel>().Single();
            type.SelectedComponentReportTypeViewModel = byAccessLevel;
            var levels = byAccessLevel.ComponentListAccessLevelViewModel;
            var site = WaitFor(() => levels.GatewaySiteInfos)?.Single(s => s.Model.Id == "1");
            site.IsSelected = true;
            foreach (var level in WaitFor(() => site.Items))
                level.IsSelected = level.Model.Description == "All doors";

            wizard.NextCommand.Execute(null);

            var selection = Assert.IsType<UsersSelectionByAccessLevelsReportViewModel>(wizard.CurrentStep);
            Assert.Same(wizard, selection.ParentViewModel);
            var holders = typeof(UsersSelectionReportViewModel<CardByAccessLevelInfo>)
                .GetField("AsyncFilterItems", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(selection) as IObservable<IEnumerable<CardByAccessLevelInfo>>;
            Assert.Equal(new[] { "4" }, holders.Timeout(TimeSpan.FromSeconds(30)).Wait().Select(card => card.CardId));
        }

        /// <summary>
        /// The users report reads the card list page after page (each after the last card of the one before) until
        /// a page is not full: with no card state or feature asked, pages of two bring every card once.
        /// </summary>
        [Fact]
        public void TheUsersReportReadsTheCardsPageAfterPage()
        {
            var query = new LoadPaginatedCardsQuery(RenvenorContext.Instance, "UserName,CardNumber", false, false, false, false, false, false,
                false, false, false, false, false, null, null, pageSize: 2);

            var pages = query.Execute().ToList().Timeout(TimeSpan.FromSeconds(30)).Wait();

            var all = new LoadCardsQuery(RenvenorContext.Instance, string.Empty).Execute().Timeout(TimeSpan.FromSeconds(30)).Wait();
            Assert.True(pages.Count > 1);
            Assert.All(pages.Take(pages.Count - 1), page => Assert.Equal(2, page.Count()));
            Assert.Equal(((ArrayOfSmartLinkDataRowDTO)all).Items.Select(row => row.GetItemValue("PKDATA")), pages.SelectMany(page => page).Select(card => card.ID));
        }

        /// <summary>
        /// The report grid's document context as the view hands it to the exporter.
        /// </summary>
        private sealed class Document : IExportDocumentContext
        {
            public string Title { get; set; }

            public IExportDocumentBuilder DocumentBuilder => null;
        }
    }
}
