using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.Controllers.Information;
using Renvenor.Entrapass.Web.UI.Controls.Hierarchy;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Renvenor.Entrapass.Web.UI.Controls.TabularContent;
using Renvenor.Entrapass.Web.UI.Controls.Wizard;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.KtesConfiguration;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.KtesInformation;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.Configuration;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.IoSmartReader;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;
using Renvenor.Entrapass.Web.UI.Host;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers.Controls.Configuration.ReaderTypes;
using Renvenor.Entrapass.Web.UI.Main;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Xunit;

namespace Renvenor.Tests.WebUI
{
    /// <summary>
    /// The controller jobs from the program's start, on one running program: the
    /// operator controllers logs in, opens Hardware setup, selects a controller of connection Main site
    /// and edits it (the controller screen, its configuration and reader tabs, the KTES screen) or adds
    /// one with the controller wizard.
    /// </summary>
    [TestCaseOrderer("Renvenor.Tests.WebUI.ByNameOrderer", "Renvenor.Tests")]
    public class ControllersTests : IClassFixture<WebUiHost>
    {
        private readonly WebUiHost host;

        public ControllersTests(WebUiHost host)
        {
            this.host = host;
            if (host.Run(form => form.MainTab == null))
            {
                host.LogIn("controllers", "controllers");
            }
        }

        private static T Wait<T>(Func<Task<T>> work) => Task.Run(work).GetAwaiter().GetResult();

        /// <summary>The view on top of the last tab's navigation.</summary>
        private static IView Top(MainForm form) => form.MainTab.GetTabViewModels().Last().FirstItem.View.Navigation.PeekView();

        private static bool OpenHardwareSetup(MainForm form)
        {
            form.MainTab.AddTabPage(form.Context.Menu.HardwareSetupMenu);
            return Top(form) is HardwareSetupView;
        }

        /// <summary>The sessions of the last tab's hierarchy, from the sites to the devices.</summary>
        private static HierarchyControlSession[] Sessions(MainForm form)
        {
            var hierarchy = WebUiHost.Field<HierarchyControl>(form.MainTab.GetTabViewModels().Last().FirstItem.View, "hierarchyControl");
            var sessions = (System.Collections.Generic.Dictionary<HierarchyControlSession, NWidget>)typeof(HierarchyControl)
                .GetProperty("SessionsList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(hierarchy);
            return sessions.Keys.ToArray();
        }

        private static string[] Names(MainForm form, int level) => Sessions(form).Length > level ? Sessions(form)[level].Items?.Select(i => i.Name).ToArray() ?? new string[0] : new string[0];

        /// <summary>
        /// Selects the item of that level once the level lists it and is not loading (the
        /// connections' load ends by selecting the only connection again, which clears the
        /// controller chosen before it).
        /// </summary>
        private static bool Select(MainForm form, string levelAndName)
        {
            var parts = levelAndName.Split('|');
            var sessions = Sessions(form);
            var level = int.Parse(parts[0]);
            var item = sessions.Length > level && !sessions[level].IsBusy ? sessions[level].Items?.FirstOrDefault(i => i.Name == parts[1]) : null;
            item?.ForceSelect();
            return item != null;
        }

        private static bool ClickSession(MainForm form, string levelAndButton)
        {
            var parts = levelAndButton.Split('|');
            var button = WebUiHost.Field<NButtonBase>(Sessions(form)[int.Parse(parts[0])], parts[1]);
            form.BeginInvoke(new Action(() => button.DoClick()));
            return true;
        }

        /// <summary>Opens Hardware setup and the edit screen of the named controller of Main site.</summary>
        private void EditController(string name, Type view)
        {
            host.Run(OpenHardwareSetup);
            host.WaitFor(Select, "0|Head office");
            host.WaitFor(Select, "1|Main site");
            host.WaitFor(Select, "2|" + name);
            host.Run(ClickSession, "2|buttonEditItem");
            host.WaitFor(Loaded, view.AssemblyQualifiedName);
        }

        /// <summary>Whether the top view is of that type and no longer busy.</summary>
        private static bool Loaded(MainForm form, string view) => System.Type.GetType(view).IsInstanceOfType(Top(form)) && !((ContentWidgetBase)Top(form)).IsBusy;

        private static ControllerViewModel Controller(MainForm form) => WebUiHost.Field<ControllerViewModel>(Top(form), "viewModel");

        private static ControllerModel Read(MainForm form, int id) => Wait(() => form.Context.ControllerService.GetAsync(id, CancellationToken.None));

        private static ConfigurationViewModel Configuration(MainForm form)
            => WebUiHost.Field<ConfigurationViewModel>(WebUiHost.Field<ConfigurationControl>(Top(form), "configurationControl"), "viewModel");

        /// <summary>Opens the controller screen and waits until it tracks the module lists (its tabs are built).</summary>
        private void OpenController(string name)
        {
            EditController(name, typeof(ControllerView));
            host.WaitFor(form => Controller(form).TrackedOsdpIoSmartModuleItemModels != null && !((ContentWidgetBase)Top(form)).IsBusy);
        }

        private bool Save()
        {
            // Clicked after the call returns: a message box the save may show is modal.
            host.Run(form => { var ok = WebUiHost.Field<COkCancel>(Top(form), "okCancelButton").OkButton; form.BeginInvoke(new Action(() => ok.DoClick())); return true; });
            host.WaitFor(form => Top(form) is HardwareSetupView);
            return true;
        }

        [Fact]
        public void Job1_TheSeededControllerShowsItsModulesAndReaders()
        {
            OpenController("Reception controller");

            Assert.Equal(new[] { "0000ABCD" }, host.Run(form => Controller(form).TrackedModuleItemModels.Select(m => m.ModuleSerialNumber).ToArray()));
            Assert.Equal("ioSmart PELRERIA SSF Format", host.Run(form => Controller(form).ControllerModel.ReaderDriverName1));
            Assert.Equal(InputReaderCommunicationProtocolType.None, host.Run(form => Controller(form).ControllerModel.ReaderCommunicationProtocolType));

            // The ioSmart tab shows the module's row; the configuration shows its reader drivers,
            // reader protocol and modules panels, and its baud rate (RS485BaudRate 0: 115200).
            Assert.Equal(1, host.Run(form => WebUiHost.Field<int>(WebUiHost.Field<IoSmartReadersControl>(Top(form), "ioSmartReadersControl"), "rowCount")));
            Assert.Equal(new[] { ENVisibility.Visible, ENVisibility.Visible, ENVisibility.Visible }, host.Run(form => new[] { "readerTypesPanel", "readerProtocolPanel", "modulesPanel" }
                .Select(panel => WebUiHost.Field<NWidget>(WebUiHost.Field<ConfigurationControl>(Top(form), "configurationControl"), panel).Visibility).ToArray()));
            host.WaitFor(form => WebUiHost.Field<NComboBox>(WebUiHost.Field<ConfigurationControl>(Top(form), "configurationControl"), "baudRateCombo").Text == "115200");
            host.Run(form => { Top(form).Navigation.PopView(ENWindowResult.Cancel, null); return true; });
        }

        [Fact]
        public void Rule2_AModuleWithoutDoorIsNotSaved()
        {
            OpenController("Reception controller");
            var errors = host.Run(form => new ControllerValidator().Validate(Controller(form)).Errors.Select(e => e.PropertyName + "|" + e.ErrorMessage).ToArray());
            Assert.Equal(new[] { "SelectedDoorIndex|" + string.Format(Renvenor.Entrapass.Web.UI.Resources.SR.InvalidField, Renvenor.Entrapass.Web.UI.Resources.SR.Door) }, errors);
            host.Run(form => { Top(form).Navigation.PopView(ENWindowResult.Cancel, null); return true; });
        }

        [Fact]
        public void Job1b_AControllerWithoutModulesTakesTheOsdpProtocolAtItsBaudRate()
        {
            OpenController("Garage controller");
            host.Run(form => { Configuration(form).SelectedReaderProtocolIndex = Configuration(form).ReaderProtocol.IndexOf(InputReaderCommunicationProtocolType.OSDP); return true; });
            // The change is checked a second later; with no module it stands.
            Thread.Sleep(1500);
            Assert.Equal(InputReaderCommunicationProtocolType.OSDP, host.Run(form => Configuration(form).ReaderProtocol.GetItem(Configuration(form).SelectedReaderProtocolIndex).Key));
            host.Run(form => { Configuration(form).SelectedBaudRateIndex = Configuration(form).BaudRates.IndexOf(BaudRate.Rate9600); return true; });
            Save();

            var read = host.Run(form => { var m = Read(form, 32); return m.ReaderCommunicationProtocolType + "|" + m.Rs485BaudRate; });
            Assert.Equal("OSDP|" + (int)BaudRate.Rate9600, read);
        }

        private static WizardControl Wizard(MainForm form) => WebUiHost.Field<WizardControl>(Top(form), "wizardControl");

        /// <summary>Clicks after the call returns: the step change awaits its validation.</summary>
        private static bool Press(MainForm form, string button)
        {
            var target = button == "Finish" ? Wizard(form).FinishButton : Wizard(form).NextButton;
            form.BeginInvoke(new Action(() => target.DoClick()));
            return true;
        }

        private static bool OnStep(MainForm form, int step) => Top(form) is ControllerWizardView && Wizard(form).CurrentStep == Wizard(form).Steps[step];

        [Fact]
        public void Job2_TheWizardAddsAControllerToAConnection()
        {
            host.Run(OpenHardwareSetup);
            host.WaitFor(Select, "0|Head office");
            host.WaitFor(Select, "1|Main site");
            host.Run(ClickSession, "2|buttonAddItem");
            host.WaitFor(form => OnStep(form, 0));
            host.Run(form =>
            {
                var step = WebUiHost.Field<ControllerStepControl>(Top(form), "controllerStepControl");
                WebUiHost.Field<NamingControl>(step, "namingControl").PrimaryLanguage.Text = "Loading dock";
                var types = WebUiHost.Field<CComboBox>(step, "controllerTypeComboBox");
                types.SelectedIndex = types.IndexOfItemWithTag(KTTypes.KT410V2);
                WebUiHost.Field<CTextBox>(step, "serialNumberTextBox").Text = "00C0FFEE";
                return true;
            });
            host.Run(Press, "Next");
            host.WaitFor(form => OnStep(form, 1));
            host.Run(Press, "Next");
            host.WaitFor(form => OnStep(form, 2));
            host.Run(Press, "Finish");
            host.WaitFor(form => Top(form) is HardwareSetupView);
            // The wizard closes with OK: the tree lists the new controller.
            host.WaitFor(form => Names(form, 2).Contains("Loading dock"));

            // The server lists the new controller under connection Main site (1) and holds it.
            var read = host.Run(form =>
            {
                var added = Wait(() => form.Context.ControllerService.GetListOwnerAsync(1, CancellationToken.None)).Single(c => c.Description == "Loading dock");
                var controller = Read(form, added.Id);
                return controller.PrimaryName + "|" + controller.KtType + "|" + controller.SerialNumber + "|" + controller.ConnectionId;
            });
            Assert.Equal("Loading dock|" + KTTypes.KT410V2 + "|00C0FFEE|1", read);
        }

        [Fact]
        public void Rule1_AControllerWithIoSmartModulesKeepsItsProtocol()
        {
            OpenController("Reception controller");
            var none = host.Run(form => Configuration(form).SelectedReaderProtocolIndex);
            host.Run(form => { Configuration(form).SelectedReaderProtocolIndex = Configuration(form).ReaderProtocol.IndexOf(InputReaderCommunicationProtocolType.OSDP); return true; });

            // A second later the change is refused: a warning, and the protocol set back.
            host.WaitFor(form => form.Context.WindowManager.GetSelectedWindowModel() != null);
            host.Run(form => { form.Context.WindowManager.GetSelectedWindowModel().Footer.OkCancel.OkButton.DoClick(); return true; });
            // The check's timer thread sets the protocol back, the index first and the controller last;
            // its end arms the check again (before it, leaving the screen would find it changed).
            host.WaitFor(form => Configuration(form).SelectedReaderProtocolIndex == Configuration(form).ReaderProtocol.IndexOf(InputReaderCommunicationProtocolType.None)
                && WebUiHost.Field<bool>(Configuration(form), "isReaderProtocolTimerEnable"));
            Assert.Equal(none, host.Run(form => Configuration(form).SelectedReaderProtocolIndex));
            host.Run(form => { Top(form).Navigation.PopView(ENWindowResult.Cancel, null); return true; });
        }
            [Fact]
        public void Job3_AKtesControllersConfigurationLinksACardHolderAndSaves()
        {
            EditController("Entry panel", typeof(KtesControllerView));
            host.WaitFor(form => Ktes(form) != null && !((ContentWidgetBase)Top(form)).IsBusy && KtesConfiguration(form)?.LinkCardHolderViewModel != null);

            // Without a name it is refused with the name field's message.
            host.Run(form => { KtesName(form).PrimaryLanguage.Text = string.Empty; var ok = WebUiHost.Field<COkCancel>(Top(form), "okCancelButton").OkButton; form.BeginInvoke(new Action(() => ok.DoClick())); return true; });
            host.WaitFor(form => KtesName(form).PrimaryLanguageErrorMessageLabel.Text == Renvenor.Entrapass.Web.UI.Resources.SR.MandatoryField);
            Assert.True(host.Run(form => Top(form) is KtesControllerView && KtesName(form).PrimaryLanguageErrorMessageLabel.Visibility == ENVisibility.Visible));
            host.Run(form => { KtesName(form).PrimaryLanguage.Text = "Entry panel"; return true; });
            host.Run(form =>
            {
                // The link window's choice: card holder 1 (Jane Doe).
                KtesConfiguration(form).LinkCardHolderViewModel.CardHolder = Wait(() => form.Context.CardholderService.GetAsync(1, CancellationToken.None));
                return true;
            });
            Save();

            var read = host.Run(form => { var k = Wait(() => form.Context.ControllerService.GetKtesAsync(31, CancellationToken.None)); return k.FKCardPostalLockActive + "|" + k.PostalLockSelection; });
            Assert.Equal("1|" + PostalLockSelections.CardHolder, read);
        }

        [Fact]
        public void Job4_ReaderDriversAndFirmwareComeFromTheServer()
        {
            OpenController("Reception controller");

            Assert.Equal(new[] { "IoProx PELRERIA XSF Format", "ioSmart PELRERIA SSF Format" }, host.Run(form => Controller(form).Readers.Select(r => r.ReaderDriverName).ToArray()));
            host.Run(form => { Top(form).Navigation.PopView(ENWindowResult.Cancel, null); return true; });

            // An HR16 without sub-type reads the firmware list: its panel shows the list's HR16 entry
            // as available (its own firmware, 2.03, is older), with the update button.
            OpenController("Server room");
            host.WaitFor(form => WebUiHost.Field<NLabel>(Information(form), "updateControllerLabel").Text == "2.06"
                && WebUiHost.Field<NButton>(Information(form), "updateControllerButton").Visibility == ENVisibility.Visible);
            host.Run(form => { Top(form).Navigation.PopView(ENWindowResult.Cancel, null); return true; });
        }

        private static readonly InputReaderCommunicationProtocolType[] Protocols = { InputReaderCommunicationProtocolType.None, InputReaderCommunicationProtocolType.OSDP, InputReaderCommunicationProtocolType.OSDP_IO_SMART };
        private static readonly string[] ReaderTabs = { "ioSmartReadersControl", "OSDPReadersControl", "OSDPioSmartReadersControl" };
        private static readonly string[] SerialNumbers = { "00C0FFEE", "0012648430", "00C0FFEE" };

        private static ControlBase ReaderTab(MainForm form, int protocol) => WebUiHost.Field<ControlBase>(Top(form), ReaderTabs[protocol]);

        /// <summary>The reader tab's last row (the row controls are the ones with a remove button).</summary>
        private static ContentWidgetBase ReaderRow(MainForm form, int protocol)
            => WebUiHost.Field<System.Collections.Generic.List<IControl>>(ReaderTab(form, protocol), "controls").OfType<ContentWidgetBase>().Last(c => c.GetType().GetProperty("RemoveButton") != null);

        /// <summary>How many rows the reader tab shows, and its last row's serial number and door.</summary>
        private static string Readers(MainForm form, int protocol)
            => WebUiHost.Field<int>(ReaderTab(form, protocol), "rowCount") + "|" + WebUiHost.Field<CTextBox>(ReaderRow(form, protocol), "serialNumberTextBox").Text
                + "|" + WebUiHost.Field<CComboBox>(ReaderRow(form, protocol), "doorComboBox").Text;

        /// <summary>Gives the first reader a type (the reader tabs work once a reader has one).</summary>
        private void ChooseReaderType(string readerType = "ioSmart PELRERIA SSF Format")
            => host.Run((form, type) => { WebUiHost.Field<ReaderTypesViewModel>(WebUiHost.Field<ReaderTypesControl>(WebUiHost.Field<ConfigurationControl>(Top(form), "configurationControl"), "readerTypesControl"), "viewModel").SetReaderIndex(0, type); return true; }, readerType);

        /// <summary>A KT-2C90X of one's own in the Main site, with two enabled doors ("id name" each).</summary>
        private void PutController(int id, string name, string serialNumber, params string[] doors)
        {
            host.Server.Put("Controllers", id.ToString(), XElement.Parse("<Controller><ID>" + id + "</ID><Description>" + name + "</Description><PrimaryName>" + name + "</PrimaryName><SiteID>1</SiteID><ParentId>1</ParentId><FkParent>1</FkParent><KTType>KT2C90X</KTType><SerialNumber>" + serialNumber + "</SerialNumber><ReaderCommunicationProtocolType>None</ReaderCommunicationProtocolType><RS485BaudRate>0</RS485BaudRate></Controller>"));
            foreach (var door in doors)
            {
                host.Server.Put("Doors", door.Substring(0, 3), new XElement("Door", new XElement("ID", door.Substring(0, 3)), new XElement("Description", door.Substring(4)),
                    new XElement("KTType", "KT2C90X"), new XElement("FKParent", id), new XElement("ParentId", id), new XElement("State", 1)));
            }
        }

        /// <summary>
        /// Chooses the protocol, opens its tab and adds a row, filled with its serial number, the second door and
        /// (but for ioSmart) address 1.
        /// </summary>
        private void AddReader(int protocol)
        {
            host.Run((form, p) => { Configuration(form).SelectedReaderProtocolIndex = Configuration(form).ReaderProtocol.IndexOf(Protocols[p]); return true; }, protocol);
            host.WaitFor(form => Configuration(form).PreviousReaderProtocolIndex == Configuration(form).SelectedReaderProtocolIndex);
            host.Run((form, p) =>
            {
                var view = (ControllerView)Top(form);
                view.tabularContentControl.SetActive(new[] { view.ioSmartRowIndex, view.osdpRowIndex, view.osdpIoSmartRowIndex }[p]);
                WebUiHost.Field<NButton>(ReaderTab(form, p), "addButton").DoClick();
                var row = ReaderRow(form, p);
                WebUiHost.Field<CTextBox>(row, "serialNumberTextBox").Text = SerialNumbers[p];
                WebUiHost.Field<CComboBox>(row, "doorComboBox").SelectedIndex = 2;
                if (p > 0)
                {
                    WebUiHost.Field<CComboBox>(row, "addressComboBox").SelectedIndex = 2;
                }

                return true;
            }, protocol);
        }

        [Fact]
        public void Job5_AControllerWithEnabledDoorsTakesAReaderOfEachProtocol()
        {
            // The Garage controller, a KT-2C90X with two enabled doors and no module, gets a reader
            // type (the reader tabs work once a reader has one). Per protocol: chosen, its tab opened,
            // Add gives a row, filled (address 1, a serial number, the second door) and saved;
            // reopened, the tab shows the row, which (but for the last) is then removed, as its
            // module would keep the protocol.
            OpenController("Garage controller");
            ChooseReaderType();
            for (var protocol = 0; protocol < Protocols.Length; protocol++)
            {
                AddReader(protocol);
                Save();

                OpenController("Garage controller");
                Assert.Equal("1|" + SerialNumbers[protocol] + "|Garage exit", host.Run(Readers, protocol));
                if (protocol == Protocols.Length - 1)
                {
                    break;
                }

                host.Run((form, p) =>
                {
                    var remove = (NButtonBase)ReaderRow(form, p).GetType().GetProperty("RemoveButton").GetValue(ReaderRow(form, p));
                    form.BeginInvoke(new Action(() => remove.DoClick()));
                    return true;
                }, protocol);
                host.WaitFor(form => form.Context.WindowManager.GetSelectedWindowModel() != null);
                host.Run(form => { form.Context.WindowManager.GetSelectedWindowModel().Footer.OkCancel.OkButton.DoClick(); return true; });
                host.WaitFor((form, p) => WebUiHost.Field<int>(ReaderTab(form, int.Parse(p)), "rowCount") == 0, protocol.ToString());
            }

            host.Run(form => { Top(form).Navigation.PopView(ENWindowResult.Cancel, null); return true; });
        }

        [Fact]
        public void Job6_AControllerOfOnesOwnOffersItsOwnEnabledDoorsToItsReaders()
        {
            // A KT-2C90X of one's own beside the Garage controller, with two enabled doors: its OSDP
            // readers tab offers these two alone, the reader cap counts them, and a reader on the
            // second door is saved and shown again on reopening.
            PutController(34, "Pier controller", "00A1B2C6", "341 Pier gate", "342 Pier wicket");

            OpenController("Pier controller");
            ChooseReaderType();
            AddReader(1);
            var offered = host.Run(form => Controller(form).GetMaxDoorReaders() + "|"
                + string.Join(", ", WebUiHost.Field<CComboBox>(ReaderRow(form, 1), "doorComboBox").Items.Select(i => i.Tag).OfType<DoorFieldModel>().Select(d => d.Description)));
            Assert.Equal("2|Pier gate, Pier wicket", offered);
            Save();

            OpenController("Pier controller");
            Assert.Equal("1|" + SerialNumbers[1] + "|Pier wicket", host.Run(Readers, 1));
            host.Run(form => { Top(form).Navigation.PopView(ENWindowResult.Cancel, null); return true; });
        }

        [Fact]
        public void Rule3_ReadersSetBackToNoneLeaveNoModuleToSave()
        {
            // A KT-2C90X of one's own gets an OSDP ioSmart reader; its reader type set back to None,
            // the reader tab shown again drops the row, and the save keeps no module.
            PutController(35, "Quay controller", "00A1B2C7", "351 Quay gate", "352 Quay wicket");

            OpenController("Quay controller");
            ChooseReaderType();
            AddReader(2);
            ChooseReaderType(ReaderTypesViewModel.NoReaderValue);
            host.Run(form =>
            {
                var view = (ControllerView)Top(form);
                view.tabularContentControl.SetActive(view.osdpIoSmartRowIndex);
                return true;
            });
            Assert.Equal(0, host.Run(form => WebUiHost.Field<int>(ReaderTab(form, 2), "rowCount")));
            Save();

            Assert.Equal(0, host.Run(form => Read(form, 35).ModuleIoSmartOSDPItems?.Count ?? 0));
        }

        private static NamingControl KtesName(MainForm form) => WebUiHost.Field<NamingControl>(WebUiHost.Field<KtesInformationControl>(Top(form), "controllerInformationControl"), "namingControl");
        private static InformationControl Information(MainForm form) => WebUiHost.Field<InformationControl>(Top(form), "controllerInformationControl");

        private static KtesControllerViewModel Ktes(MainForm form) => Top(form) is KtesControllerView ? WebUiHost.Field<KtesControllerViewModel>(Top(form), "viewModel") : null;

        private static KtesConfigurationViewModel KtesConfiguration(MainForm form)
        {
            var tabular = Top(form) is KtesControllerView ? WebUiHost.Field<TabularContentControl>(Top(form), "tabularContentControl") : null;
            if (tabular == null)
            {
                return null;
            }

            var tabs = WebUiHost.Field<System.Collections.IDictionary>(tabular, "tabs");
            var control = tabs.Values.OfType<KtesConfigurationControl>().FirstOrDefault();
            return control == null ? null : WebUiHost.Field<KtesConfigurationViewModel>(control, "viewModel");
        }

    }
}
