/*
 * Drives the report screens of the running Web UI from login through the report choice to each
 * report wizard. The tests run in name order, and the views they find are kept in static fields,
 * because xUnit gives every test a new instance. A later test therefore uses the choice, quick and
 * custom views that an earlier test opened. Report queries are started on the form's thread with
 * BeginInvoke and signal their end through the static done flag, which each test resets before it
 * waits. The wizard steps are run by calling view model and control methods in the order that the
 * Next buttons would.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Controls.GridView;
using Renvenor.Entrapass.Web.UI.Host;
using Renvenor.Entrapass.Web.UI.Operation.Report;
using Renvenor.Entrapass.Web.UI.Operation.Report.CardHolder;
using Renvenor.Entrapass.Web.UI.Operation.Report.CommonControls;
using Renvenor.Entrapass.Web.UI.Operation.Report.CustomReport;
using Renvenor.Entrapass.Web.UI.Operation.Report.CustomReport.ReportSelectionStep;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Operation.Report.QuickReport;
using Renvenor.Entrapass.Web.UI.Operation.Report.QuickReport.CustomizeStep;
using Nevron.Nov.IO;
using OfficeOpenXml;
using Xunit;

namespace Renvenor.Tests.WebUI
{
    /// <summary>
    /// The reports from the program's start, as the seeded operator "reports": the report menu
    /// opens the report choice, whose tiles open the report wizards.
    /// </summary>
    [TestCaseOrderer("Renvenor.Tests.WebUI.ByNameOrderer", "Renvenor.Tests")]
    public class ReportTests : IClassFixture<WebUiHost>
    {
        /// <summary>
        /// Set in Job1 and reused by every later test to open tiles and to reach the view on top of
        /// the navigation.
        /// </summary>
        private static ChooseReportView choice;
        /// <summary>
        /// Completion flag for asynchronous work started on the form's thread. It must be reset to
        /// false before each start, or a wait would pass at once on the previous run's value.
        /// </summary>
        private static bool done;
        /// <summary>
        /// The quick report view opened in Job3. Job3b and Job4 wait for it, so they depend on Job3
        /// having run.
        /// </summary>
        private static QuickReportView quick;
        private static CustomReportView custom;
        private readonly WebUiHost host;

        public ReportTests(WebUiHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// A click on a tile of the report choice, as the grid reports it.
        /// </summary>
        private static bool ClickTile(MainForm form, string tile)
        {
            // The tile is the choice view's field of that name. The private selection handler is
            // then called with the grid and a one-item selection, in the same way a click on the
            // grid would call it.
            var item = WebUiHost.Field<GridViewItem>(choice, tile);
            typeof(ChooseReportView).GetMethod("GridView_SelectionClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(choice, new object[] { WebUiHost.Field<GridView>(choice, "gridView"), new[] { item } });
            // Returns true so the method fits host.Run's result, for use as in host.Run(ClickTile,
            // tileName).
            return true;
        }

        [Fact]
        public void Job1_TheReportMenuOpensTheReportChoice()
        {
            // Logs in as a different operator from the map tests. The wait checks the operator's
            // display name and that a tab view exists, so the session is fully up before the menu
            // is used.
            host.LogIn("reports", "reports");
            host.WaitFor(form => form.MainTab != null && form.Context.OperatorDockPanelViewModel.OperatorName == "Reports"
                && form.MainTab.GetTabViewModels().Any(t => t.FirstItem.View != null));

            host.Run(form =>
            {
                form.Context.Menu.SetActive(form.Context.Menu.OperationReportMenu);
                return true;
            });
            // The choice view is captured inside the polling condition, so it is stored as soon as
            // it appears.
            host.WaitFor(form => (choice = form.MainTab.GetTabViewModels().Select(t => t.FirstItem.View).OfType<ChooseReportView>().FirstOrDefault()) != null);
            // The choice must be the top view of its own navigation. The later tests pop back to
            // it before each tile.
            Assert.True(host.Run(form => choice.Navigation.PeekView() == choice));
        }

        [Fact]
        public void Job2_ACardHolderReportListsTheHoldersOfAnAccessLevel()
        {
            host.WaitFor(form => choice != null);
            host.Run(ClickTile, "cardHolderReportControl");
            // Waits until the view model has loaded the access levels by site, because the tick
            // below needs them.
            host.WaitFor(form => choice.Navigation.PeekView() is CardHolderReportView view
                && WebUiHost.Field<CardHolderReportViewModel>(view, "viewModel").CheckedAccessLevelsBySites.Count > 0);

            host.Run(form =>
            {
                var viewModel = WebUiHost.Field<CardHolderReportViewModel>(choice.Navigation.PeekView(), "viewModel");
                // Sets the report type to the access level report before computing whether Next is
                // enabled.
                viewModel.ReportType = ReportType.CardHolderAccessLevelReport;
                // Single: the seeded data has one site. The dictionary maps each access level to
                // its ticked state.
                var levels = viewModel.CheckedAccessLevelsBySites.Single().Value;
                levels[levels.Keys.Single(l => l.Description == "All doors")] = true;
                // Recomputes EnableNextButton from the type and the ticks, as the wizard does when
                // these change.
                viewModel.CheckReportTypeNextEnabled();
                // BeginInvoke returns at once, so host.Run does not block on the query. The async
                // work then continues on the form's thread and sets done when it finishes.
                form.BeginInvoke(new Action(async () =>
                {
                    await viewModel.ExecuteReportQueryAsync(CancellationToken.None);
                    done = true;
                }));
                return viewModel.EnableNextButton;
            });
            host.WaitFor(form => done);

            var rows = host.Run(form => WebUiHost.Field<CardHolderReportViewModel>(choice.Navigation.PeekView(), "viewModel").ReportResults
                .Select(r => r.CardFieldModel.UserName + " / " + r.CardByAccessLevelModel.AccessLevelDescription).ToArray());
            // One row per holder and access level. Only the ticked level is reported.
            Assert.Equal(new[] { "John Roe / All doors" }, rows);
        }

        private static QuickReportViewModel Quick() => WebUiHost.Field<QuickReportViewModel>(quick, "viewModel");

        [Fact]
        public void Job3_AQuickReportOfADoorOverAPeriodListsItsEventsAndIsSavedAsPdfAndExcel()
        {
            host.WaitFor(form => choice != null);
            host.Run(form =>
            {
                // Pops the card holder report left by Job2, so the quick report opens on top of
                // the choice.
                choice.Navigation.PopView();
                return ClickTile(form, "quickReportControl");
            });
            // The customize step fills its columns asynchronously. Until it has some, the step is
            // not ready to be read.
            host.WaitFor(form => (quick = choice.Navigation.PeekView() as QuickReportView) != null
                && WebUiHost.Field<CustomizeStepControl>(quick, "customizeStepControl").GetColumnDisplayOrder().Any());

            // The server holds, for the 5th of January 2024, the seeded event of the front door, another of it and one of the back door.
            host.Server.Add("EventsAndStayAlive", new XElement("Event", new XElement("DT", "2024-01-05 17:10:00"), new XElement("ETXT", "Door held open"),
                new XElement("P1OBJ", "Door"), new XElement("P1ID", 1), new XElement("P1TXT", "Front door"), new XElement("P2OBJ", "Null")));
            // A back door event in the same period. The door tick below must leave it out of the
            // results.
            host.Server.Add("EventsAndStayAlive", new XElement("Event", new XElement("DT", "2024-01-05 09:00:00"), new XElement("ETXT", "Door forced open"),
                new XElement("P1OBJ", "Door"), new XElement("P1ID", 2), new XElement("P1TXT", "Back door"), new XElement("P2OBJ", "Null")));

            // The filter step: the door category only, over the 5th of January 2024.
            host.Run(form =>
            {
                var filter = WebUiHost.Field<Renvenor.Entrapass.Web.UI.Operation.Report.QuickReport.FilterStep.FilterStepControl>(quick, "filterStepControl");
                // Unticking All first makes the door category the only one in the filter.
                WebUiHost.Field<NCheckBox>(filter, "allCheckBox").Checked = false;
                WebUiHost.Field<NCheckBox>(filter, "doorCheckBox").Checked = true;
                Quick().StartDateTime = new DateTime(2024, 1, 5, 0, 0, 0);
                Quick().EndDateTime = new DateTime(2024, 1, 5, 23, 59, 0);
                done = false;
                form.BeginInvoke(new Action(async () =>
                {
                    // Loads the door lists that the customize step ticks. EnableNextButton then
                    // tells whether the filter step is complete.
                    await Quick().LoadStep2Data(CancellationToken.None);
                    done = true;
                }));
                return true;
            });
            host.WaitFor(form => done && Quick().EnableNextButton);

            // The customize step: the front door ticked; then the run, as Next does.
            host.Run(form =>
            {
                // Single site; the keys are the doors, typed loosely, so they are cast to the door
                // model to read their descriptions.
                var doors = Quick().CheckedDoorsBySites.Single().Value;
                doors[doors.Keys.Single(d => ((Renvenor.Entrapass.SmartService.Client.Business.Models.Doors.DoorFieldModel)d).Description == "Front door")] = true;
                var customize = WebUiHost.Field<CustomizeStepControl>(quick, "customizeStepControl");
                // These three calls copy the step's column order, the Excel header and the chosen
                // columns into the view model in the order Next does. The run and the Excel export
                // read them from there.
                Quick().ColumnDisplayOrder = customize.GetColumnDisplayOrder();
                Quick().LoadExcelHeader();
                Quick().SelectedColumnsToShow = customize.GetMenuItems();
                done = false;
                form.BeginInvoke(new Action(async () =>
                {
                    await Quick().ExecuteReportQueryAsync(CancellationToken.None);
                    // LoadResultInfo runs after the query, as Next does, so it works on the
                    // finished results.
                    Quick().LoadResultInfo();
                    done = true;
                }));
                return true;
            });
            // The run's events come through the session's event stream to the report's list.
            host.WaitFor(form => done);

            // Only the front door's events appear, in this order: the seeded access event, then
            // the added one. The back door event is filtered out by the door tick.
            Assert.Equal(new[] { "Access granted / Front door Jane Doe", "Door held open / Front door" },
                host.Run(form => Quick().ReportResults.Select(r => r.ReportTableFieldModel.EventText + " / " + r.ReportTableFieldModel.Description).ToArray()));
            // The added event also reaches the main events list exactly once.
            Assert.Equal(1, host.Run(form => form.Context.EventsViewModel.Events.Count(e => e.EventText == "Door held open")));

            // Saved where the operator chooses: as PDF (the window manager's dialog), as Excel (the completed step's).
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "w4-report-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            host.Run((form, path) =>
            {
                // Answers each save dialog with a file in the folder, named from the dialog's
                // default extension, so the PDF and Excel exports write report.pdf and
                // report.xlsx.
                NSaveFileDialog.Answer = dialog => System.IO.Path.Combine(path, "report." + dialog.DefaultExtension);
                Quick().ExportToPdf();
                var completed = WebUiHost.Field<CompletedControl>(WebUiHost.Field<EventCompletedControl>(quick, "eventCompletedControl"), "completedControl");
                // The Excel export is reached through the completed control's private click
                // handler, because no public method starts it.
                typeof(CompletedControl).GetMethod("ExportExcelButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(completed, null);
                // Reset after both exports have been started. The answer is read when each dialog
                // is shown, which happens before this line runs.
                NSaveFileDialog.Answer = null;
                return true;
            }, folder);
            // Each dialog's Closed (which writes the file) comes once its show has returned.
            host.WaitFor((form, path) => System.IO.File.Exists(System.IO.Path.Combine(path, "report.pdf")) && System.IO.File.Exists(System.IO.Path.Combine(path, "report.xlsx")), folder);

            // PDF files begin with the %PDF signature, so this checks the format as well as the
            // file's existence.
            Assert.StartsWith("%PDF", System.IO.File.ReadAllText(System.IO.Path.Combine(folder, "report.pdf")));
            using (var package = new ExcelPackage(new System.IO.FileInfo(System.IO.Path.Combine(folder, "report.xlsx"))))
            {
                var sheet = package.Workbook.Worksheets[1];
                // The first row holds the column headers and the second row the first result. Its
                // third cell has the event text.
                Assert.Equal(SR.Date, sheet.Cells[1, 1].Text);
                Assert.Equal("Access granted", sheet.Cells[2, 3].Text);
            }

            // Deleted recursively, since the folder still holds both exports.
            System.IO.Directory.Delete(folder, true);
        }

        [Fact]
        public void Job3b_TheCustomizeStepEnteredAgainTicksEachDoorOnceOnSelectAll()
        {
            // Continues the quick report left by Job3, with its filter and ticks.
            host.WaitFor(form => quick != null);

            // The customize step entered twice (Next, Previous, Next): each entry loads its door lists again.
            for (var entry = 0; entry < 2; entry++)
            {
                host.Run(form =>
                {
                    done = false;
                    form.BeginInvoke(new Action(async () =>
                    {
                        await Quick().LoadStep2Data(CancellationToken.None);
                        // The control's load runs after the view model's load, because the control
                        // builds its door list from the view model's data.
                        WebUiHost.Field<CustomizeStepControl>(quick, "customizeStepControl").LoadStep2Data();
                        done = true;
                    }));
                    return true;
                });
                host.WaitFor(form => done);
            }

            // The doors the view model lists after both entries.
            var listed = host.Run(form => Quick().CheckedDoorsBySites.Single().Value.Keys
                .Select(d => ((Renvenor.Entrapass.SmartService.Client.Business.Models.Doors.DoorFieldModel)d).Description).ToArray());

            // Select all ticks each listed door, once.
            var ticked = host.Run(form =>
            {
                var doorControl = WebUiHost.Field<DeviceControl>(WebUiHost.Field<CustomizeStepControl>(quick, "customizeStepControl"), "doorControl");
                // Ticking Select all goes through the control's checkbox, as a click would, and
                // updates the view model's ticks.
                WebUiHost.Field<Renvenor.Entrapass.Web.UI.Controls.CCheckbox>(doorControl, "selectAllCheckBox").Checked = true;
                return Quick().CheckedDoorsBySites.Single().Value.Where(d => d.Value)
                    .Select(d => ((Renvenor.Entrapass.SmartService.Client.Business.Models.Doors.DoorFieldModel)d.Key).Description).ToArray();
            });
            // A non-empty list keeps the equality below from passing when there are no doors at
            // all.
            Assert.NotEmpty(listed);
            // Equal arrays, with the same order and count, mean every listed door is ticked and
            // none is listed or ticked twice.
            Assert.Equal(listed, ticked);
        }

        private static CustomReportViewModel Custom() => WebUiHost.Field<CustomReportViewModel>(custom, "viewModel");

        private static NListBox CustomReports() => WebUiHost.Field<NListBox>(WebUiHost.Field<ReportSelectionStepControl>(custom, "reportSelectionStepControl"), "reportListBox");

        /// <summary>
        /// The string parameter gives the method the two-argument shape that host.Run takes. The
        /// body does not read it.
        /// </summary>
        private static bool OpenCustomReports(MainForm form, string unused)
        {
            // Pops the view currently on top: the quick report on the first call, the earlier
            // custom report on the second. A fresh custom view is then opened each time.
            choice.Navigation.PopView();
            ClickTile(form, "customReportControl");
            custom = choice.Navigation.PeekView() as CustomReportView;
            return custom != null;
        }

        [Fact]
        public void Job4_ACustomReportChosenIsRunAgainFromTheListAndSentByEmail()
        {
            // Waits for quick as well, so that this test runs on the events Job3 added.
            host.WaitFor(form => choice != null && quick != null);
            Assert.True(host.Run(OpenCustomReports, string.Empty));

            // The report chosen in the list is kept for the next time; run for the 5th of January 2024.
            host.Run(form =>
            {
                var list = CustomReports();
                // The list item's Tag holds the report model, so the item is matched by the
                // report's description.
                list.Selection.SingleSelect(list.Items.Cast<NListBoxItem>().Single(i => ((Renvenor.Entrapass.SmartService.Client.Business.Models.Reports.ReportModel)i.Tag).Description == "Daily access"));
                // The run reads the chosen report from the view model, so the list's selection is
                // handed to it.
                Custom().ReportItemSelection = list.Selection;
                Custom().StartDateTime = new DateTime(2024, 1, 5, 0, 0, 0);
                Custom().EndDateTime = new DateTime(2024, 1, 5, 23, 59, 0);
                done = false;
                form.BeginInvoke(new Action(async () =>
                {
                    await Custom().ExecuteReportQueryAsync(CancellationToken.None);
                    done = true;
                }));
                return true;
            });
            host.WaitFor(form => done);
            // The custom report is not limited to one door, so all three events of the period are
            // returned, the back door event included.
            Assert.Equal(new[] { "Access granted", "Door held open", "Door forced open" }, host.Run(form => Custom().ReportResults.Select(r => r.ReportTableFieldModel.EventText).ToArray()));
            // The result's table (filled as the wizard's Next fills it once the report ran) shows each of its columns.
            Assert.Equal(new[] { SR.Date, SR.Time, SR.Event, SR.Description }, host.Run(form =>
            {
                var completed = WebUiHost.Field<EventCompletedControl>(custom, "eventCompletedControl");
                // LoadTable fills the completed step's table, which the report run alone does not
                // fill.
                completed.LoadTable();
                return WebUiHost.Field<Renvenor.Entrapass.Web.UI.Controls.TableListView.TableListView>(WebUiHost.Field<CompletedControl>(completed, "completedControl"), "tableListView")
                    .GetColumnDisplayOrder().Select(c => c.DisplayName).ToArray();
            }));

            // Opened again, the list has the report chosen before; sent by e-mail this time.
            Assert.True(host.Run(OpenCustomReports, string.Empty));
            Assert.Equal(new[] { "Daily access" }, host.Run(form => CustomReports().Selection.SelectedItems.Cast<NListBoxItem>()
                .Select(i => ((Renvenor.Entrapass.SmartService.Client.Business.Models.Reports.ReportModel)i.Tag).Description).ToArray()));
            host.Run(form =>
            {
                Custom().ReportItemSelection = CustomReports().Selection;
                // With local output off, the run sends the report to the given address instead of
                // producing a file.
                Custom().LocalOutput = false;
                Custom().EmailAddresses = "ops@example.com";
                done = false;
                form.BeginInvoke(new Action(async () =>
                {
                    await Custom().ExecuteReportQueryAsync(CancellationToken.None);
                    done = true;
                }));
                return true;
            });
            host.WaitFor(form => done);

            // The server records each e-mail request. Single also proves that the first run sent
            // none.
            var sent = host.Server.ReportMailsSent().Single();
            Assert.StartsWith("SendReportByEmail?", sent);
            // The request must name the report chosen before, as well as the address entered.
            Assert.Contains("reportID=1", sent);
            Assert.Contains("ops@example.com", sent);
        }
    }
}
