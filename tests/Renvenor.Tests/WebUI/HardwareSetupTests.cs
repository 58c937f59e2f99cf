/*
 * Drives the running program's Hardware setup, Site info and enrollment screens through the shared
 * WebUiHost, logged in as the installer. Facts open Hardware setup when it is not on top and walk
 * its hierarchy with SelectDown, whose Select waits for each level to stop loading. They then
 * click session buttons, fill the view models of the screens that open and press OK. Saved values
 * are read back through the program's services and compared with the expected text. Modal windows
 * are opened with BeginInvoke and found through the window manager. The last fact checks a loop
 * state converter directly.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Configuration.SiteInfo.ViewModels;
using Renvenor.Entrapass.Web.UI.Configuration.SiteInfo.Views;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.Hierarchy;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Enrollments;
using Renvenor.Entrapass.Web.UI.Host;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Connection;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Input;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Relay;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Site.Views;
using Renvenor.Entrapass.Web.UI.Main;
using Renvenor.Entrapass.Web.UI.Resources;
using Xunit;

namespace Renvenor.Tests.WebUI
{
    /// <summary>
    /// The hardware setup and site info jobs from the program's start, on one running
    /// program: the installer logs in, opens Hardware setup (the hierarchy of sites, connections,
    /// controllers and devices, and the site, connection, input and relay screens it pushes) and
    /// Site info.
    /// </summary>
    [TestCaseOrderer("Renvenor.Tests.WebUI.ByNameOrderer", "Renvenor.Tests")]
    public class HardwareSetupTests : IClassFixture<WebUiHost>
    {
        private readonly WebUiHost host;

        /// <summary>
        /// The fixture is shared by the class, so only the first constructed instance logs in; the
        /// others keep the open session and the view the last fact left on top.
        /// </summary>
        public HardwareSetupTests(WebUiHost host)
        {
            this.host = host;
            if (host.Run(form => form.MainTab == null))
            {
                host.LogIn("installer", "installer");
            }
        }

        /// <summary>
        /// The async work runs on a pool thread while the caller blocks on GetResult; its awaits do
        /// not need the blocked calling thread, and GetAwaiter().GetResult() rethrows the work's
        /// own exception.
        /// </summary>
        private static T Wait<T>(Func<Task<T>> work) => Task.Run(work).GetAwaiter().GetResult();

        /// <summary>The view on top of the last tab's navigation.</summary>
        private static IView Top(MainForm form) => form.MainTab.GetTabViewModels().Last().FirstItem.View.Navigation.PeekView();

        /// <summary>
        /// Adds a Hardware setup tab only when another view is on top, so facts that find it
        /// already open reuse it; the cast throws if the new top view is not Hardware setup.
        /// </summary>
        private static HardwareSetupView OpenHardwareSetup(MainForm form)
        {
            if (!(Top(form) is HardwareSetupView))
            {
                form.MainTab.AddTabPage(form.Context.Menu.HardwareSetupMenu);
            }

            return (HardwareSetupView)Top(form);
        }

        /// <summary>The sessions of the last tab's hierarchy, from the sites to the devices.</summary>
        private static HierarchyControlSession[] Sessions(MainForm form)
        {
            // The hierarchy's sessions come from its non-public SessionsList dictionary, and the
            // key order gives the level index used everywhere below.
            var hierarchy = WebUiHost.Field<HierarchyControl>(form.MainTab.GetTabViewModels().Last().FirstItem.View, "hierarchyControl");
            var sessions = (System.Collections.Generic.Dictionary<HierarchyControlSession, NWidget>)typeof(HierarchyControl)
                .GetProperty("SessionsList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(hierarchy);
            return sessions.Keys.ToArray();
        }

        /// <summary>
        /// An unloaded level, whose Items is null, gives an empty array, so Contains checks on it
        /// are false instead of throwing.
        /// </summary>
        private static string[] Names(MainForm form, int level) => Sessions(form)[level].Items?.Select(i => i.Name).ToArray() ?? new string[0];

        /// <summary>
        /// Selects the item of that level once the level lists it and neither the level nor the
        /// view is loading (a load still running selects on its own when it ends).
        /// </summary>
        private static bool Select(MainForm form, string levelAndName)
        {
            // "3|Lobby lights" selects Lobby lights in session 3; the level must already exist, or
            // the index throws.
            var parts = levelAndName.Split('|');
            var session = Sessions(form)[int.Parse(parts[0])];
            // Selecting while the level or the view is busy would race with the running load, so
            // this returns false and the wait tries again.
            if (session.IsBusy || form.MainTab.GetTabViewModels().Last().FirstItem.View.IsBusy)
            {
                return false;
            }

            var item = session.Items?.FirstOrDefault(i => i.Name == parts[1]);
            item?.ForceSelect();
            return item != null;
        }

        /// <summary>
        /// Selects one name per level from 0 down, each one only once the level above has loaded
        /// its children.
        /// </summary>
        private void SelectDown(params string[] names)
        {
            for (var level = 0; level < names.Length; level++)
            {
                host.WaitFor(Select, level + "|" + names[level]);
            }
        }

        [Fact]
        public void Job1_TheHierarchyListsTheSiteItsConnectionControllerInputsAndRelays()
        {
            Assert.True(host.Run(form => form.Context.Menu.HardwareSetupMenu.Visible));
            host.Run(form => OpenHardwareSetup(form) != null);

            // Three levels deep selects the controller, whose inputs and relays then fill level 3.
            SelectDown("Head office", "Main site", "Lobby controller");
            host.WaitFor(form => Names(form, 3).Contains("Lobby lights"));

            Assert.Contains("Main gateway", host.Run(form => Names(form, 0)));
            // The names are sorted before comparing, so the order the hierarchy lists them in does
            // not matter.
            Assert.Equal(new[] { "Back door", "Front door", "Lobby lights", "Lobby motion" }, host.Run(form => Names(form, 3).OrderBy(n => n).ToArray()));
        }

        /// <summary>Clicks a button of a hierarchy session (its add, edit… button field).</summary>
        private static bool ClickSession(MainForm form, string levelAndButton)
        {
            // levelAndButton is "level|field", e.g. "1|buttonAddItem" clicks the add button field
            // of session 1.
            var parts = levelAndButton.Split('|');
            WebUiHost.Field<NButtonBase>(Sessions(form)[int.Parse(parts[0])], parts[1]).DoClick();
            return true;
        }

        /// <summary>
        /// A view counts as loaded when it is of the given type, its private viewModel field is set
        /// and it is no longer busy.
        /// </summary>
        private static bool Loaded(MainForm form, Type view) => view.IsInstanceOfType(Top(form)) && WebUiHost.Field<object>(Top(form), "viewModel") != null && !((ContentWidgetBase)Top(form)).IsBusy;

        /// <summary>
        /// The OK/cancel field name differs between screens: site and connection screens use
        /// okCancelButton, input and relay screens okCancel.
        /// </summary>
        private static bool Ok(MainForm form, string okCancelField)
        {
            WebUiHost.Field<COkCancel>(Top(form), okCancelField).OkButton.DoClick();
            return true;
        }

        /// <summary>Whether a label of the top view shows the text (a validation message).</summary>
        private static bool Shows(MainForm form, string text)
            => ((Renvenor.Entrapass.Web.UI.Tabs.TabViewBase)Top(form)).GetCenterWidget().GetDescendants().ToEnumerable().OfType<NLabel>().Any(l => l.Text == text);

        [Fact]
        public void Job2_ASiteAndAConnectionUnderItAreAddedAndReadBackAndAConnectionWithoutAddressIsRefused()
        {
            host.Run(form => OpenHardwareSetup(form) != null);
            host.WaitFor(form => Names(form, 0).Contains("Head office"));

            // The site session's add button pushes the site screen.
            host.Run(ClickSession, "0|buttonAddItem");
            // The new site screen only has its view model once loading ends, and the name below is
            // set on that model.
            host.WaitFor(form => Loaded(form, typeof(SiteView)));
            // Its information section names the server's information labels.
            host.WaitFor(form => WebUiHost.Field<System.Collections.Generic.List<NLabel>>(WebUiHost.Field<object>(WebUiHost.Field<object>(Top(form), "siteFormViewControl"), "siteInformationControl"), "siteInfoLabelList")[0].Text == "Address");
            host.Run(form =>
            {
                WebUiHost.Field<SiteViewModel>(Top(form), "viewModel").SiteModel.PrimaryName = "Warehouse";
                return Ok(form, "okCancelButton");
            });
            host.WaitFor(form => Top(form) is HardwareSetupView);
            // The site list is read from the service as "id|description"; Single below requires
            // exactly one site named Warehouse.
            var sites = host.Run(form => Wait(async () => (await form.Context.SiteService.GetListAsync(SiteExtraFieldType.None, CancellationToken.None)).Select(s => s.Id + "|" + s.Description).ToArray()));
            var siteId = int.Parse(sites.Single(s => s.EndsWith("|Warehouse")).Split('|')[0]);

            // The connection, added under the new site, which the tree lists once the site screen
            // has closed with OK.
            SelectDown("Warehouse");
            // The connection is added in session 1, under the Warehouse site just selected in
            // session 0.
            host.Run(ClickSession, "1|buttonAddItem");
            host.WaitFor(form => Loaded(form, typeof(ConnectionView)));
            host.Run(form =>
            {
                var model = WebUiHost.Field<ConnectionViewModel>(Top(form), "viewModel");
                model.PrimaryLanguage = "Warehouse line";
                // An empty IP address must be refused with the invalid address message while the
                // connection screen stays on top.
                model.IpAddress = string.Empty;
                return Ok(form, "okCancelButton");
            });
            host.WaitFor(Shows, SR.InvalidIpAddressErrorMessage);
            Assert.True(host.Run(form => Top(form) is ConnectionView));

            host.Run(form =>
            {
                WebUiHost.Field<ConnectionViewModel>(Top(form), "viewModel").IpAddress = "10.0.0.7";
                return Ok(form, "okCancelButton");
            });
            host.WaitFor(form => Top(form) is HardwareSetupView);
            host.WaitFor(form => Names(form, 1).Contains("Warehouse line"));

            // This host.Run overload passes siteId into the lambda; the service lists the site's
            // connections, which must be exactly the new one with this site's id.
            var saved = host.Run((form, id) => Wait(async () =>
                (await form.Context.ConnectionService.GetListAsync(id, ConnectionExtraFieldType.AllConnections, CancellationToken.None))
                .Select(c => c.Description + "|" + c.SiteId).ToArray()), siteId);
            Assert.Equal(new[] { "Warehouse line|" + siteId }, saved);

            // Deleted once its confirmation is answered OK (the confirmation is modal: clicked
            // after the call returns).
            host.WaitFor(Select, "1|Warehouse line");
            // The delete button is captured first, then clicked through BeginInvoke, because the
            // modal confirmation would keep the click from returning inside host.Run.
            host.Run(form => { var delete = WebUiHost.Field<NButtonBase>(Sessions(form)[1], "buttonDeleteItem"); form.BeginInvoke(new Action(() => delete.DoClick())); return true; });
            host.WaitFor(form => form.Context.WindowManager.GetSelectedWindowModel() != null);
            // The confirmation is the window manager's selected window, and its footer OK confirms
            // the delete.
            host.Run(form => { form.Context.WindowManager.GetSelectedWindowModel().Footer.OkCancel.OkButton.DoClick(); return true; });
            host.WaitFor(form => !Names(form, 1).Contains("Warehouse line"));
            // Both the tree and the service must no longer hold the connection: the site's
            // connection count is 0.
            Assert.Equal(0, host.Run((form, id) => Wait(async () =>
                (await form.Context.ConnectionService.GetListAsync(id, ConnectionExtraFieldType.AllConnections, CancellationToken.None)).Count()), siteId));
        }

        [Fact]
        public void Job2b_AConnectionWithoutMacAddressOpensWithTheMacBoxEmpty()
        {
            // Connection Main site holds no MAC address.
            host.Run(form => OpenHardwareSetup(form) != null);
            SelectDown("Head office", "Main site");
            host.Run(ClickSession, "1|buttonEditItem");
            host.WaitFor(form => Loaded(form, typeof(ConnectionView)));
            // The box must read as an empty string, not null.
            Assert.Equal(string.Empty, host.Run(form => WebUiHost.Field<ConnectionViewModel>(Top(form), "viewModel").MacAddress));
            // The screen is popped with Cancel, leaving Hardware setup on top for the next fact.
            host.Run(form => { Top(form).Navigation.PopView(ENWindowResult.Cancel, null); return true; });
        }

        [Fact]
        public void Job3_AnInputAndARelayAreEditedAndReadBack()
        {
            host.Run(form => OpenHardwareSetup(form) != null);
            SelectDown("Head office", "Main site", "Lobby controller", "Lobby motion");
            host.Run(ClickSession, "3|buttonEditItem");
            host.WaitFor(form => Loaded(form, typeof(InputView)));
            host.Run(form =>
            {
                var model = WebUiHost.Field<InputViewModel>(Top(form), "viewModel");
                model.PrimaryName = "Lobby motion east";
                // The read-back shows this suspend setting as ReportNoSupervisedZone True.
                model.MonitoringScheduleSuspendChecked = true;
                return Ok(form, "okCancel");
            });
            host.WaitFor(form => Top(form) is HardwareSetupView);
            var input = host.Run(form => Wait(async () =>
            {
                // Input 31 is read straight from the input service after OK has closed the screen.
                var model = await form.Context.InputService.GetAsync(31, CancellationToken.None);
                return model.PrimaryName + "|" + model.ReportNoSupervisedZone;
            }));
            Assert.Equal("Lobby motion east|True", input);

            host.WaitFor(Select, "3|Lobby lights");
            host.Run(ClickSession, "3|buttonEditItem");
            host.WaitFor(form => Loaded(form, typeof(RelayView)));
            // The relay screen binds its fields and its OK command once its lists are loaded.
            host.WaitFor(form => WebUiHost.Field<System.Collections.IList>(Top(form), "commandModels").Count == 2);
            host.Run(form =>
            {
                var model = WebUiHost.Field<RelayViewModel>(Top(form), "viewModel");
                model.RelayModel.PrimaryName = "Lobby horn";
                model.TemporaryActivationTimer = TimeSpan.FromSeconds(30);
                // The mode switch set to Reverse.
                WebUiHost.Field<CSwitchButton>(Top(form), "modeSwitchButton").Checked = false;
                return Ok(form, "okCancel");
            });
            host.WaitFor(form => Top(form) is HardwareSetupView);
            var relay = host.Run(form => Wait(async () =>
            {
                var read = await form.Context.RelayService.GetByIdAsync(21, CancellationToken.None);
                // The relay is read by id 21; its activation period prints as 30 and its operation
                // mode as OperationModes.Silent, which is how the unchecked switch is saved.
                return read.PrimaryName + "|" + read.ActivationPeriod + "|" + read.OperationMode;
            }));
            Assert.Equal("Lobby horn|30|" + OperationModes.Silent, relay);
        }

        [Fact]
        public void Job3_AnOperatorWhoMayOnlyReadInputsOpensOneWithSaveDisabled()
        {
            host.Run(form => OpenHardwareSetup(form) != null);
            SelectDown("Head office", "Main site", "Lobby controller");
            // The input is matched by prefix, so it is found whether it is still Lobby motion or
            // already renamed Lobby motion east.
            host.WaitFor(form => Names(form, 3).Any(n => n.StartsWith("Lobby motion")));
            host.WaitFor(Select, "3|" + host.Run(form => Names(form, 3).First(n => n.StartsWith("Lobby motion"))));
            var rights = host.Run(form => form.Context.SmartService.Operator.DeviceInputRight);
            // The operator's device input rights are saved in rights, then replaced with Read,
            // Edit and ExtendedRightsRead for the screen opened next.
            host.Run((form, r) => { form.Context.SmartService.Operator.DeviceInputRight = r; return true; },
                AccessExtendedRights.Read | AccessExtendedRights.Edit | AccessExtendedRights.ExtendedRightsRead);

            host.Run(ClickSession, "3|buttonEditItem");
            host.WaitFor(form => Loaded(form, typeof(InputView)));
            // The OK button's state is read once the screen has loaded, which is when the rights
            // have been applied.
            var saveEnabled = host.Run(form => WebUiHost.Field<COkCancel>(Top(form), "okCancel").OkButton.Enabled);
            host.Run(form => { WebUiHost.Field<COkCancel>(Top(form), "okCancel").CancelButton.DoClick(); return true; });
            host.WaitFor(form => Top(form) is HardwareSetupView);
            // The saved rights are restored before the assert, so a failing assert does not leave
            // the operator with the reduced rights.
            host.Run((form, r) => { form.Context.SmartService.Operator.DeviceInputRight = r; return true; }, rights);

            Assert.False(saveEnabled);
        }

        [Fact]
        public void Job4_SiteInfoReadsAndChangesTheSitesInformation()
        {
            Assert.True(host.Run(form => form.Context.Menu.ConfigurationSiteInfoMenu.Visible));
            host.Run(form => { form.MainTab.AddTabPage(form.Context.Menu.ConfigurationSiteInfoMenu); return true; });
            host.WaitFor(form => Top(form) is SiteInfoView && WebUiHost.Field<SiteInfoViewModel>(Top(form), "viewModel").SelectedSiteModel != null);

            // Info1 is read from the selected site of the Site info view model.
            Assert.Equal("Building A", host.Run(form => WebUiHost.Field<SiteInfoViewModel>(Top(form), "viewModel").SelectedSiteModel.Info1));
            var info = host.Run(form => Wait(async () =>
            {
                var model = WebUiHost.Field<SiteInfoViewModel>(Top(form), "viewModel").SelectedSiteModel;
                model.Info1 = "Building B";
                // The change is saved straight through the site service, and the same site is then
                // read back by its id.
                await form.Context.SiteService.UpdateAsync(model, CancellationToken.None);
                return (await form.Context.SiteService.GetAsync(model.Id, CancellationToken.None)).Info1;
            }));
            Assert.Equal("Building B", info);
        }

        /// <summary>
        /// The indicator is a private control of the operator dock panel, which is a private field
        /// of the main top panel.
        /// </summary>
        private static EnrollmentIndicatorControl Indicator(MainForm form)
            => WebUiHost.Field<EnrollmentIndicatorControl>(WebUiHost.Field<OperatorDockPanelControl>(form.MainTopPanel, "operatorDockPanel"), "enrollmentIndicator");

        /// <summary>
        /// Null unless the selected window holds an enrollment status view.
        /// </summary>
        private static EnrollmentStatusWindowView StatusWindow(MainForm form) => form.Context.WindowManager.GetSelectedWindowModel()?.Content as EnrollmentStatusWindowView;

        [Fact]
        public void Job5_TheEnrollmentIndicatorOpensTheEnrollmentItsWizardAndTheHardwareSetupTab()
        {
            // The operator bar shows the operator's pending enrollment; a click opens its status.
            Assert.Equal("1|" + ENVisibility.Visible, host.Run(form => WebUiHost.Field<NLabel>(Indicator(form), "enrollCountLabel").Text + "|" + Indicator(form).GetWidget().Visibility));
            host.Run(form =>
            {
                // The private EnrollClick handler is invoked by reflection with fresh mouse button
                // arguments, as a click on the indicator would do.
                typeof(EnrollmentIndicatorControl).GetMethod("EnrollClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Indicator(form), new object[] { new NMouseButtonEventArgs() });
                return true;
            });
            host.WaitFor(form => StatusWindow(form) != null && !StatusWindow(form).IsBusy);
            // The first two labels of the status window's left table are compared after trimming.
            Assert.Equal(new[] { "State:", "Online" }, host.Run(form => WebUiHost.Field<CTableForm>(StatusWindow(form), "leftFormTable").GetDescendants().ToEnumerable().OfType<NLabel>().Take(2).Select(l => l.Text.Trim()).ToArray()));

            // Define opens the enrollment wizard; its Finish opens the hardware setup tab.
            host.Run(form => { WebUiHost.Field<NButton>(StatusWindow(form), "defineButton").DoClick(); return true; });
            // A site is chosen once the wizard's lists are loaded and its site list filled, as a user sees them.
            host.WaitFor(form => Top(form) is EnrollmentWizard wizard && wizard.Controller.ViewModel.Connections != null
                && WebUiHost.Field<CComboBox>(wizard.Controller, "selectSiteDropDown").Items.Count > 0);
            host.Run(form =>
            {
                // Under the existing site Head office (the site list's first entry follows its hint).
                WebUiHost.Field<CComboBox>(((EnrollmentWizard)Top(form)).Controller, "selectSiteDropDown").SelectedIndex = 1;
                ((EnrollmentWizard)Top(form)).Door.ViewModel.PrimaryName = "Dock door";
                var finish = WebUiHost.Field<NButton>(Top(form), "finishButton");
                // Finish is queued with BeginInvoke, so host.Run returns before the wizard
                // finishes and opens the hardware setup tab.
                form.BeginInvoke(new Action(() => finish.DoClick()));
                return true;
            });
            host.WaitFor(form => Top(form) is HardwareSetupView && Names(form, 0).Contains("Head office"));
            // The last tab must have been opened from the Hardware setup menu item.
            Assert.True(host.Run(form => form.MainTab.GetTabViewModels().Last().FirstItem.MenuItem == form.Context.Menu.HardwareSetupMenu));
        }

        [Fact]
        public void Job5b_AnEnrollmentStatusWithoutAColonOrWithNothingAfterItIsListedWithAnEmptyValue()
        {
            // The server gets an enrollment with two status items: one with no colon, one ending
            // in a colon with nothing after it.
            host.Server.Add("Enrollments", XElement.Parse("<Enrollment><ID>2</ID><MACAddress>00-0A-5C-00-00-02</MACAddress><StatusItems>"
                + "<StatusItem><Description>Online</Description></StatusItem><StatusItem><Description>Firmware:</Description></StatusItem></StatusItems></Enrollment>"));
            host.Run(form =>
            {
                // The selected enrollment only carries the MAC address of the record just added,
                // and opening its status window reads the record from the server.
                form.Context.EnrollmentIndicatorViewModel.SelectedEnrollment = new EnrollmentModel { MacAddress = "00-0A-5C-00-00-02" };
                form.BeginInvoke(new Action(() => EnrollmentStatusWindowView.OpenEnrollmentStatusWindowView(form.Context.EnrollmentIndicatorViewModel)));
                return true;
            });
            host.WaitFor(form => StatusWindow(form) != null && !StatusWindow(form).IsBusy);
            // Each status item gives a name label ending in a colon and an empty value label:
            // "Online" becomes "Online:" and "", and "Firmware:" stays "Firmware:" with "".
            Assert.Equal(new[] { "Online:", "", "Firmware:", "" }, host.Run(form => WebUiHost.Field<CTableForm>(StatusWindow(form), "leftFormTable").GetDescendants().ToEnumerable().OfType<NLabel>().Select(l => l.Text.Trim()).ToArray()));
            // Cancel closes the status window so the next fact does not find it selected.
            host.Run(form => { WebUiHost.Field<NButton>(StatusWindow(form), "cancelButton").DoClick(); return true; });
        }

        [Fact]
        public void Job6_AConnectionsLoopStateShowsItsImageAndAFailedLoopTheFailureImage()
        {
            var converter = new LoopStateToImageConverter();
            // Maps a loop state string to its enum, converts that to an image and looks up the
            // embedded resource it came from.
            NEmbeddedResource Image(string loopState) => WebUiHost.Resource(converter.ConvertTo(null, null, ComponentStateEnum.ToLoopStateEnum(loopState), typeof(NImage)));

            // An OK loop shows the OK placeholder image and a FAILURE loop the failure image.
            Assert.Equal(CResources.RIMG_Placeholders_OK_png, Image("OK"));
            Assert.Equal(CResources.RIMG_Placeholders_Failure_png, Image("FAILURE"));
        }
    }
}
