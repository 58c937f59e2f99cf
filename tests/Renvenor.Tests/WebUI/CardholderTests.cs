using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Host;
using Renvenor.Entrapass.Web.UI.Login;
using Renvenor.Entrapass.Web.UI.Main;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.Export;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.Import;
using Renvenor.Entrapass.Web.UI.Printing.Badge;
using Xunit;

namespace Renvenor.Tests.WebUI
{
    /// <summary>
    /// The card holder jobs (041 group W3) from the program's start, on one running program: the
    /// card desk operator logs in and opens the Cardholder menu, then the list, the CSV export and
    /// import, and the badge printing act through the screen's view models.
    /// </summary>
    [TestCaseOrderer("Renvenor.Tests.WebUI.ByNameOrderer", "Renvenor.Tests")]
    public class CardholderTests : IClassFixture<WebUiHost>
    {
        private readonly WebUiHost host;

        public CardholderTests(WebUiHost host)
        {
            this.host = host;
            if (host.Run(form => form.MainTab == null))
            {
                LogIn();
            }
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

        private void LogIn()
        {
            host.WaitFor(form => Current(form) is SystemView);
            host.Run(Type, new[] { "nameTextBox", "Stand-in" });
            host.Run(Type, new[] { "attachedServerTextBox", host.Server.BaseAddress });
            host.Run(Click, "okButton");
            host.WaitFor(form => Current(form) is LoginView);
            host.Run(Type, new[] { "usernameTextBox", "cards" });
            host.Run(Type, new[] { "passwordTextBox", "cards" });
            host.Run(Click, "okButton");
            host.WaitFor(form => form.MainTab != null);
        }

        private static T Wait<T>(Func<Task<T>> work) => Task.Run(work).GetAwaiter().GetResult();

        [Fact]
        public void Job1_TheCardholderMenuOpensTheListWhichSearchesByName()
        {
            Assert.True(host.Run(form => form.Context.Menu.OperationCardholdersMenu.Visible));
            Assert.True(host.Run(form => form.Context.Menu.OperationCardholdersMenu.View() is CardholderMainView));

            var all = host.Run(form => Wait(async () =>
            {
                var list = new CardHolderListViewModel();
                return (await list.GetListAsync(CancellationToken.None)).Select(c => c.Model.UserName).ToArray();
            }));
            Assert.Equal(new[] { "Jane Doe", "John Smith", "Mary Major" }, all);

            var found = host.Run((form, text) => Wait(async () =>
            {
                var list = new CardHolderListViewModel();
                list.FilterUsingTextBox(text);
                return (await list.GetListAsync(CancellationToken.None)).Select(c => c.Model.UserName).ToArray();
            }), "major");
            Assert.Equal(new[] { "Mary Major" }, found);
        }

        [Fact]
        public void Job2_TheExportWritesEveryCardholderToTheCsvFile()
        {
            var path = Path.Combine(host.ConfigHome, "export.csv");
            Directory.CreateDirectory(host.ConfigHome);
            var valid = host.Run((form, file) => Wait(async () =>
            {
                var export = new CardHolderExportViewModel { ExportPath = file };
                await export.ExportCardHolder(CancellationToken.None);
                return export.IsValid;
            }), path);

            Assert.True(valid);
            var lines = File.ReadAllLines(path);
            Assert.Equal(4, lines.Length);
            Assert.Contains(lines, l => l.Contains("John Smith") && l.Contains("00001:00002"));
        }

        [Fact]
        public void Job4_ABadgePrintsFrontThenBackOnceThePrintDialogIsAnswered()
        {
            var pages = host.Run(form =>
            {
                var asked = new System.Collections.Generic.List<bool>();
                NPrintDialog.Answer = dialog =>
                {
                    dialog.PrintDocument.PrintPage += (document, args) => asked.Add(args.HasMorePages);
                    return ENCommonDialogResult.OK;
                };
                try
                {
                    var control = new BadgePrintingViewModel();
                    control.PrintBadgeBothSides(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Placeholders_Default_png.ImageSource,
                        Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Placeholders_Default2_png.ImageSource);
                }
                finally
                {
                    NPrintDialog.Answer = null;
                }

                return asked.ToArray();
            });

            // The front page asks for one more page, the back page ends the job.
            Assert.Equal(new[] { true, false }, pages);
        }
    }
}
