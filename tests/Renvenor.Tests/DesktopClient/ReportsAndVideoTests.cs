extern alias Desktop;
extern alias StandIn;

using System;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Xml.Linq;
using Desktop::Renvenor.Entrapass.Business.Commands.Operators;
using Desktop::Renvenor.Entrapass.Business.Commands.Reports;
using Desktop::Renvenor.Entrapass.Business.Contexts;
using Desktop::Renvenor.Entrapass.Business.Events;
using Desktop::Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Operation.Reports;
using Renvenor.Entrapass.ViewModels.Operation.Reports.QuickReport;
using Renvenor.Entrapass.Views.Operation.Reports;
using Telerik.Windows.Documents.Model;
using Xunit;
using Operator = Desktop::Renvenor.Entrapass.Business.Models.Operator;
using Server = StandIn::SmartService.Server;

namespace Renvenor.Tests.DesktopClient
{
    /// <summary>
    /// The desktop client's reports and video after a login as the operator reports, against the
    /// SmartService stand-in with the program's seed: the Business commands the report wizards run, the export
    /// of a report's document, the video views. The report grids, the wizards' windows and the video player are
    /// WPF and cannot run under Mono.
    /// </summary>
    public class ReportsAndVideoTests : IClassFixture<CardsTests.StandInWithSeed>
    {
        private readonly Server server;

        public ReportsAndVideoTests(CardsTests.StandInWithSeed fixture)
        {
            server = fixture.Server;
            SmartServiceFixture.StartClient(server);
            RenvenorContext.Instance.Operator = Operator.Empty;
            RenvenorContext.Instance.OriginalEndpointAddress = server.BaseAddress;
            RenvenorContext.Instance.CurrentEndPointAddressInfo = null;
            new LoginCommand(RenvenorContext.Instance, "admin", "admin").Execute().Timeout(TimeSpan.FromSeconds(30)).Wait();
        }

        private static readonly DateTime Start = new DateTime(2024, 1, 5, 0, 0, 0);
        private static readonly DateTime End = new DateTime(2024, 1, 5, 23, 59, 0);

        /// <summary>
        /// A quick report of all events over the seeded day: the server queues it under a new report id and holds
        /// the period's events for it (the events feed brings them to the client).
        /// </summary>
        private int RunQuickReport()
        {
            var response = new SendRequestQuickReportArchiveServiceCommand(new[] { "0" }, "0", Start, End, new string[0], false, null, null)
                .Apply(RenvenorContext.Instance).Timeout(TimeSpan.FromSeconds(30)).Wait();
            return ((ValueRestResponse<int>)response).Value;
        }

        /// <summary>
        /// The quick report wizard asks the door report of the front door over the seeded day, which holds two events
        /// of that door and one of the back door; the run's events come through the session's event stream to the
        /// report watcher, and the wizard's rows are the front door's events.
        /// </summary>
        [Fact]
        public void TheQuickReportWizardAsksAReportOfADoorOverADayAndItsRowsArrive()
        {
            server.Add("EventsAndStayAlive", new XElement("Event", new XElement("DT", "2024-01-05 17:10:00"), new XElement("ETXT", "Door held open"),
                new XElement("P1OBJ", "Door"), new XElement("P1ID", 1), new XElement("P1TXT", "Front door")));
            server.Add("EventsAndStayAlive", new XElement("Event", new XElement("DT", "2024-01-05 09:00:00"), new XElement("ETXT", "Door forced open"),
                new XElement("P1OBJ", "Door"), new XElement("P1ID", 2), new XElement("P1TXT", "Back door")));
            // The report watcher is the program's, shared by every wizard: a closed wizard leaves it.
            using (var wizard = QuickReport(new ReportInfo { ID = "5", Description = "Door events" }))
            {
                wizard.AvailableReports.Single(r => r.Model.ID == "0").IsSelected = false;
                wizard.AvailableReports.Single(r => r.Model.ID == "5").IsSelected = true;

                wizard.NextButtonCommand.Execute(null);
                var doors = Observable.Interval(TimeSpan.FromMilliseconds(50)).Select(_ => wizard.DoorsSelectionViewModel.Items).Where(items => items != null)
                    .Timeout(TimeSpan.FromSeconds(30)).FirstAsync().Wait();
                doors.Single(d => d.Model.Description == "Front door").IsSelected = true;
                wizard.NextButtonCommand.Execute(null);
                WaitForSucceeded(wizard);

                Assert.Equal(new[] { "2024-01-05 Access granted Front door", "2024-01-05 Door held open Front door" },
                    wizard.ReportData.Select(row => row.EventInfo.EventDate + " " + row.EventInfo.EventText + " " + row.EventInfo.Description));
            }
        }

        /// <summary>
        /// The quick report wizard asks the all-events report over a day on which the server holds no event: no poll
        /// names the run, and the wizard still reaches its rows' step, with none.
        /// </summary>
        [Fact]
        public void TheQuickReportWizardOverADayWithNoEventReachesItsRowsWithNone()
        {
            using (var wizard = QuickReport())
            {
                wizard.StartDate = wizard.EndDate = Start.Date.AddDays(1);

                wizard.NextButtonCommand.Execute(null);
                wizard.NextButtonCommand.Execute(null);
                WaitForSucceeded(wizard);

                Assert.Empty(wizard.ReportData);
            }
        }

        /// <summary>
        /// The quick report wizard as its page builds it (038 QuickReportView: the all-events report, the event
        /// types), with the other reports given, over the seeded day; what the view hands its exporter (Views.Module's
        /// export manager, the grid's document).
        /// </summary>
        private static QuickReportViewModel QuickReport(params ReportInfo[] reports)
        {
            var source = new QuickReportInformationSource(new[] { new ReportInfo { ID = "0", Description = "All events" } }.Concat(reports),
                Enum.GetValues(typeof(ReportEventType)).Cast<ReportEventType>().Select(type => new EventType { ID = ((int)type).ToString(), Description = type.ToString(), Type = type }));
            var wizard = new QuickReportViewModel(source, "QuickReport") { StartDate = Start.Date, EndDate = End.Date };
            global::Indeed.Services.ServiceProvider.Instance.Register<IExportManager>(c => new ExportManager());
            wizard.ReportExporterViewModel.ExportDocumentContext = new ReportRows(new string[0]);
            return wizard;
        }

        private static void WaitForSucceeded(QuickReportViewModel wizard)
        {
            Observable.Interval(TimeSpan.FromMilliseconds(50)).Where(_ => wizard.State == ReportReceptionState.Succeeded && wizard.Step == 4)
                .Timeout(TimeSpan.FromSeconds(30)).FirstAsync().Wait();
        }

        /// <summary>
        /// The report's document, as a report's builder makes it of its grid: a table of the report's rows.
        /// </summary>
        private sealed class ReportRows : IExportDocumentContext, IExportDocumentBuilder
        {
            private readonly System.Collections.Generic.IList<string> rows;

            public ReportRows(System.Collections.Generic.IList<string> rows)
            {
                this.rows = rows;
            }

            public string Title { get; set; } = "Quick report";

            public IExportDocumentBuilder DocumentBuilder => this;

            public IExportDocument BuildDocument(IExportDocumentContext context)
            {
                var table = new Table();
                foreach (var row in rows)
                {
                    var tableRow = new TableRow();
                    foreach (var text in row.Split('|'))
                    {
                        var paragraph = new Paragraph();
                        paragraph.Inlines.Add(new Span(text));
                        var cell = new TableCell();
                        cell.Blocks.Add(paragraph);
                        tableRow.Cells.Add(cell);
                    }
                    table.Rows.Add(tableRow);
                }
                var section = new Section();
                section.Blocks.Add(table);
                var document = new RadDocument();
                document.Sections.Add(section);
                return new RadExportDocument(document);
            }
        }

        [Fact]
        public void AQuickReportExportedToACsvFileReadsBack()
        {
            var rows = server.ReportItems(RunQuickReport());
            var file = Path.Combine(Path.GetTempPath(), "d6-quick-report-" + Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                using (var stream = File.Create(file))
                    new ExportManager().Export(new ReportRows(rows), RenvenorExportFormat.Csv, stream);

                var lines = File.ReadAllLines(file);
                Assert.Equal(rows.Count, lines.Length);
                var first = rows[0].Split('|');
                Assert.Equal(string.Join(",", first.Select(text => "\"" + text + "\"")), lines[0]);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AReportSentByEmailReachesTheServer()
        {
            new SendQuickReportByEmailServiceCommand(new[] { "0" }, "0", Start, End, "guard@example.com", ReportFormat.Pdf, new[] { "12" }, false, null, null)
                .Apply(RenvenorContext.Instance).Timeout(TimeSpan.FromSeconds(30)).Wait();

            var sent = server.ReportMailsSent().Last();
            Assert.StartsWith("SendQuickReportByEmail?", sent);
            Assert.Contains("email=guard@example.com", sent);
            Assert.Contains("startDate=2024-01-05", sent);
            Assert.Contains("filterIDs=12", sent);
        }
    }
}
