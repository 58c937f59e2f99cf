/*
 * Tests share one running program through the WebUiHost class fixture and run in name order, so
 * each Job starts from the state the previous one left: a system is added and checked, the
 * operator logs in, the menu is read, the account is switched, and the operator logs out. Every
 * step goes through host.Run or host.WaitFor, which run a function on the program's UI thread in
 * its own domain. Current, Type and Click find views and controls by their private field names.
 * Assertions read the window, the systems file under the fixture's config home, and the server's
 * sessions.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Host;
using Renvenor.Entrapass.Web.UI.Login;
using Renvenor.Entrapass.Web.UI.Main;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Xunit;

namespace Renvenor.Tests.WebUI
{
    /// <summary>
    /// The Web UI's jobs from its start, one after the other on one running program: add the
    /// first system and connect to it, log in, the main shell, switch account, log out.
    /// </summary>
    [TestCaseOrderer("Renvenor.Tests.WebUI.ByNameOrderer", "Renvenor.Tests")]
    public class WebUiStartTests : IClassFixture<WebUiHost>
    {
        /// <summary>
        /// xUnit builds one WebUiHost for the whole class and hands the same instance to every
        /// test, so the program and its login state carry over between tests.
        /// </summary>
        private readonly WebUiHost host;

        public WebUiStartTests(WebUiHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Reads the private systemListView field of the form and takes the view on top of its
        /// navigation. Field throws MissingFieldException if no class in the form's type chain has
        /// that field.
        /// </summary>
        private static IView Current(MainForm form) => WebUiHost.Field<IView>(form, "systemListView").Navigation.PeekView();

        /// <summary>
        /// The pair is a field name and its text, passed as the argument rather than captured, so
        /// the function carries nothing of this domain's state. It returns true only because Run
        /// needs a result.
        /// </summary>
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

        [Fact]
        public void Job1_TheFirstSystemIsAddedCheckedAndOffersTheLogin()
        {
            host.WaitFor(form => Current(form) is SystemView);

            // Saved without a name, the system is refused: the name's label is marked and the
            // form's message shows, and nothing is saved.
            host.Run(Type, new[] { "attachedServerTextBox", host.Server.BaseAddress });
            host.Run(Click, "okButton");
            // The refusal appears only after the UI thread has handled the click, so the test
            // polls for the error class on the label instead of asserting at once.
            host.WaitFor(form => WebUiHost.Field<NLabel>(Current(form), "nameLabel").HasUserClass("WidgetError"));
            Assert.Equal(SR.PleaseVerifyTheFieldsBelow, host.Run(form => WebUiHost.Field<NLabel>(Current(form), "errorMessageLabel").Text));
            Assert.Equal(ENVisibility.Visible, host.Run(form => WebUiHost.Field<NLabel>(Current(form), "errorMessageLabel").Visibility));
            // The fixture points XDG_CONFIG_HOME at ConfigHome, so the program's systems file
            // lives under it. The address is compared without a trailing slash, so the check
            // matches whether or not the file stores one.
            var systems = Path.Combine(host.ConfigHome, "Renvenor", "EntraPass Web", "systems", "systems.json");
            Assert.DoesNotContain(host.Server.BaseAddress.TrimEnd('/'), File.ReadAllText(systems));

            host.Run(Type, new[] { "nameTextBox", "Stand-in" });
            host.Run(Click, "okButton");

            // The one system of the list is checked at once (same version as the server) and
            // then asks for the operator's name and password.
            host.WaitFor(form => Current(form) is LoginView);
            Assert.Contains(host.Server.BaseAddress.TrimEnd('/'), File.ReadAllText(systems));
        }

        [Fact]
        public void Job2_TheLoginRefusesAWrongPasswordThenOpensTheMainShell()
        {
            host.WaitFor(form => Current(form) is LoginView);
            host.Run(Type, new[] { "usernameTextBox", "admin" });
            host.Run(Type, new[] { "passwordTextBox", "wrong" });
            host.Run(Click, "okButton");
            // A wrong password keeps the LoginView on top, so Current still resolves
            // passwordTextBox for the retry.
            host.WaitFor(form => WebUiHost.Field<NLabel>(Current(form), "summaryErrorLabel").Text == SR.SystemLoginInvalidCredentials);

            host.Run(Type, new[] { "passwordTextBox", "admin" });
            host.Run(Click, "okButton");
            host.WaitFor(form => form.MainTab != null && form.MainTab.GetTabViewModels().Any());

            Assert.True(host.Run(form => form.Context.MainTab == form.MainTab));
            Assert.Equal("Administrator", host.Run(form => form.Context.SmartService.Operator.OperatorName));
            Assert.True(host.Server.HasSession("admin"));
        }
    
        [Fact]
        public void Job3_TheMainShellShowsTheMenuItemsTheOperatorsRightsAllow()
        {
            // Besides the tab, this waits until the dock panel shows the operator's name, so the
            // menu checks read a shell that has finished loading.
            host.WaitFor(form => form.MainTab != null && form.Context.OperatorDockPanelViewModel.OperatorName == "Administrator" && form.MainTab.GetTabViewModels().Any());

            // The seeded operator may use the events and the options (tools and web tools), not
            // the card holders; home and a new tab are always there.
            Assert.True(host.Run(form => form.Context.Menu.GeneralHomeMenu.Visible && form.Context.Menu.DefaultMenu.Visible));
            Assert.True(host.Run(form => form.Context.Menu.OperationEventMenu.Visible && form.Context.Menu.OptionsMenu.Visible));
            Assert.False(host.Run(form => form.Context.Menu.OperationCardholdersMenu.Visible || form.Context.Menu.ConfigurationOperatorMenu.Visible));
            // Exactly one tab is open, and its first item's menu item id is 20.
            Assert.Equal(new[] { 20 }, host.Run(form => form.MainTab.GetTabViewModels().Select(t => t.FirstItem.MenuItem.Id).ToArray()));
        }
    
        /// <summary>
        /// Goes from the main tab's switch-account panel to its tree, flattens the two levels
        /// (master items, then their accounts), and matches an account by its header label's text.
        /// It returns null while the account is not yet listed, which WaitFor keeps polling on.
        /// </summary>
        private static NTreeViewItem Account(MainForm form, string name)
        {
            var tree = WebUiHost.Field<NTreeView>(WebUiHost.Field<SwitchAccountControl>(form.MainTab, "switchAccountPanel"), "accountsTreeView");
            return tree.Items.SelectMany(master => master.Items).FirstOrDefault(a => ((NLabel)a.Header.Content).Text == name);
        }

        [Fact]
        public void Job4_ADoubleClickOnAnAccountSwitchesToItOnceConfirmed()
        {
            host.WaitFor((form, name) => Account(form, name) != null, "Tenant B");

            // The double click asks first (a modal window); the test answers it, as the operator would.
            host.Run((form, name) =>
            {
                var account = Account(form, name);
                // The private handler is reached by reflection. BeginInvoke queues it, so this Run
                // returns before the confirmation window opens and the host stays free to poll for
                // that window and answer it.
                var handler = typeof(SwitchAccountControl).GetMethod("AccountItem_MouseDownAsync", BindingFlags.Instance | BindingFlags.NonPublic);
                form.BeginInvoke(new Action(() => handler.Invoke(WebUiHost.Field<SwitchAccountControl>(form.MainTab, "switchAccountPanel"),
                    new object[] { new NMouseButtonEventArgs { Clicks = 2, CurrentTargetNode = account } })));
                return true;
            }, "Tenant B");
            // The confirmation shows up as the window manager's selected window model. It is null
            // again once the window is answered.
            host.WaitFor(form => form.Context.WindowManager.GetSelectedWindowModel() != null);
            host.Run(form =>
            {
                form.Context.WindowManager.GetSelectedWindowModel().Footer.OkCancel.OkButton.DoClick();
                return true;
            });

            host.WaitFor(form => form.Context.OperatorDockPanelViewModel.AccountName == "Tenant B");
            // The same account is checked in two places: the workspaces hold it as a number, the
            // operator as a string.
            Assert.Equal(12, host.Run(form => form.Context.OperatorService.Workspaces.ActiveAccount));
            Assert.Equal("12", host.Run(form => form.Context.SmartService.Operator.AccountID));
            Assert.Null(host.Run(form => form.Context.WindowManager.GetSelectedWindowModel()));
        }
    
        [Fact]
        public void Job5_LoggingOutEndsTheSessionAndReturnsToTheSystemList()
        {
            host.WaitFor(form => form.MainTopPanel != null);

            host.Run(form =>
            {
                // The logout button is a private field of the operator dock panel inside the
                // form's top panel.
                WebUiHost.Field<NButton>(WebUiHost.Field<OperatorDockPanelControl>(form.MainTopPanel, "operatorDockPanel"), "logoutButton").DoClick();
                return true;
            });

            // The list holds the one system again, which is checked and asks for the login.
            host.WaitFor(form => form.MainTab == null && Current(form) is LoginView);
            Assert.False(host.Server.HasSession("admin"));
            Assert.Null(host.Run(form => form.Context.MainTab));
        }

        /// <summary>
        /// A minimal binding source with one enum property of its own.
        /// </summary>
        public class Shift : System.ComponentModel.INotifyPropertyChanged
        {
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            public DayOfWeek Day { get; set; }
        }

        [Fact]
        public void Rule_TextTypedIntoABoxBoundToAnEnumIsStoredAsThatEnum()
        {
            Assert.Equal(DayOfWeek.Friday, host.Run(form =>
            {
                var shift = new Shift();
                var box = new NTextBox();
                // Everything is built inside Run, so the text box is created on the program's UI
                // thread. Day starts as Sunday, the enum's zero value, so a result of Friday can
                // only come from the typed text being converted through the two-way binding.
                new ObjectBindingBuilder<Shift>(shift).Property(s => s.Day).On(box, t => t.Text).TwoWay();
                box.Text = "Friday";
                return shift.Day;
            }));
        }
    }
}
