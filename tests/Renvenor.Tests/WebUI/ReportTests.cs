using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Controls.GridView;
using Renvenor.Entrapass.Web.UI.Host;
using Renvenor.Entrapass.Web.UI.Login;
using Renvenor.Entrapass.Web.UI.Operation.Report;
using Renvenor.Entrapass.Web.UI.Operation.Report.CardHolder;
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
        private static ChooseReportView choice;
        private static bool done;
        private readonly WebUiHost host;

        public ReportTests(WebUiHost host)
        {
            this.host = host;
        }

        private static IView Current(MainForm form) => WebUiHost.Field<IView>(form, "systemListView").Navigation.PeekView();

        private static bool Type(MainForm form, string[] fieldAndText)
        {
            WebUiHost.Field<NTextBox>(Current(form), fieldAndText[0]).Text = fieldAndText[1];
            return true;
        }

        private static bool Click(MainForm form, string button)
        {
            WebUiHost.Field<NButtonBase>(Current(form), button).DoClick();
            return true;
        }

        /// <summary>
        /// A click on a tile of the report choice, as the grid reports it.
        /// </summary>
        private static bool ClickTile(MainForm form, string tile)
        {
            var item = WebUiHost.Field<GridViewItem>(choice, tile);
            typeof(ChooseReportView).GetMethod("GridView_SelectionClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(choice, new object[] { WebUiHost.Field<GridView>(choice, "gridView"), new[] { item } });
            return true;
        }

        [Fact]
        public void Job1_TheReportMenuOpensTheReportChoice()
        {
            host.WaitFor(form => Current(form) is SystemView);
            host.Run(Type, new[] { "nameTextBox", "Stand-in" });
            host.Run(Type, new[] { "attachedServerTextBox", host.Server.BaseAddress });
            host.Run(Click, "okButton");
            host.WaitFor(form => Current(form) is LoginView);
            host.Run(Type, new[] { "usernameTextBox", "reports" });
            host.Run(Type, new[] { "passwordTextBox", "reports" });
            host.Run(Click, "okButton");
            host.WaitFor(form => form.MainTab != null);

            host.Run(form =>
            {
                form.Context.Menu.SetActive(form.Context.Menu.OperationReportMenu);
                return true;
            });
            host.WaitFor(form => (choice = form.MainTab.GetTabViewModels().Select(t => t.FirstItem.View).OfType<ChooseReportView>().FirstOrDefault()) != null);
            Assert.True(host.Run(form => choice.Navigation.PeekView() == choice));
        }

        [Fact]
        public void Job2_ACardHolderReportListsTheHoldersOfAnAccessLevel()
        {
            host.WaitFor(form => choice != null);
            host.Run(ClickTile, "cardHolderReportControl");
            host.WaitFor(form => choice.Navigation.PeekView() is CardHolderReportView view
                && WebUiHost.Field<CardHolderReportViewModel>(view, "viewModel").CheckedAccessLevelsBySites.Count > 0);

            host.Run(form =>
            {
                var viewModel = WebUiHost.Field<CardHolderReportViewModel>(choice.Navigation.PeekView(), "viewModel");
                viewModel.ReportType = ReportType.CardHolderAccessLevelReport;
                var levels = viewModel.CheckedAccessLevelsBySites.Single().Value;
                levels[levels.Keys.Single(l => l.Description == "All doors")] = true;
                viewModel.CheckReportTypeNextEnabled();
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
            Assert.Equal(new[] { "John Roe / All doors" }, rows);
        }
    }
}
