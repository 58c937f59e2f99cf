/*
 * Drives the Web UI's card holder screens end to end on one running program, shared by every test
 * through the WebUiHost class fixture. host.Run hands a delegate the main form and returns its
 * result. host.WaitFor is used after each click, before reading a screen that opens or reloads on
 * its own. Tests carry JobN prefixes for the orderer named in the attribute, and data persists
 * between them. The holders imported in Job3 and saved in Job6 are still there when Job7 counts
 * and pages through the list. Several jobs pop the screens they opened so the next job starts from
 * the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.Pagination;
using Renvenor.Entrapass.Web.UI.Host;
using Renvenor.Entrapass.Web.UI.Main;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.Export;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.Import;
using Renvenor.Entrapass.Web.UI.Printing.Badge;
using Renvenor.Entrapass.Web.UI.Resources;
using Xunit;
using static Renvenor.Tests.WebUI.WebUiHost;

namespace Renvenor.Tests.WebUI
{
    /// <summary>
    /// The card holder jobs from the program's start, on one running program: the
    /// card desk operator logs in and opens the Cardholder menu, then the list, the CSV export and
    /// import, and the badge printing act through the screen's view models.
    /// </summary>
    [TestCaseOrderer("Renvenor.Tests.WebUI.ByNameOrderer", "Renvenor.Tests")]
    public class CardholderTests : IClassFixture<WebUiHost>
    {
        /// <summary>
        /// One host for the whole class, so the login and server data outlive each test.
        /// </summary>
        private readonly WebUiHost host;

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test.
        /// </summary>
        public CardholderTests(WebUiHost host)
        {
            this.host = host;
            // Logs in only while no main tab exists, which is only before the first test on the
            // shared host.
            if (host.Run(form => form.MainTab == null))
            {
                // Logs in as the card desk operator.
                host.LogIn("cards", "cards");
            }
        }

        /// <summary>
        /// Task.Run starts the work off the calling thread, so its awaits don't need to resume on a
        /// thread that GetResult is blocking. The async work then yields a plain value for Run to
        /// return.
        /// </summary>
        private static T Wait<T>(Func<Task<T>> work) => Task.Run(work).GetAwaiter().GetResult();

        [Fact]
        public void Job1_TheCardholderMenuOpensTheListWhichSearchesByName()
        {
            // The menu entry must be visible and must open the card holder main view.
            Assert.True(host.Run(form => form.Context.Menu.OperationCardholdersMenu.Visible));
            Assert.True(host.Run(form => form.Context.Menu.OperationCardholdersMenu.View() is CardholderMainView));

            // A fresh, unfiltered list view model returns the four seeded holders in server order.
            var all = host.Run(form => Wait(async () =>
            {
                var list = new CardHolderListViewModel();
                return (await list.GetListAsync(CancellationToken.None)).Select(c => c.Model.UserName).ToArray();
            }));
            Assert.Equal(new[] { "Jane Doe", "John Smith", "Mary Major", "John Roe" }, all);

            // The text goes in as Run's second argument. "major" finds "Mary Major", so the filter
            // is expected to ignore case.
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
            // The file goes under the host's config home, and the directory is created in case it
            // does not exist yet.
            var path = Path.Combine(host.ConfigHome, "export.csv");
            Directory.CreateDirectory(host.ConfigHome);
            // IsValid is read after the export completes, so it reports the outcome of the write.
            var valid = host.Run((form, file) => Wait(async () =>
            {
                var export = new CardHolderExportViewModel { ExportPath = file };
                await export.ExportCardHolder(CancellationToken.None);
                return export.IsValid;
            }), path);

            Assert.True(valid);
            var lines = File.ReadAllLines(path);
            // Five lines: one more than the four holders Job1 lists.
            Assert.Equal(5, lines.Length);
            // 00001:00002 is John Smith's card number, which Job7 also finds in his editor.
            Assert.Contains(lines, l => l.Contains("John Smith") && l.Contains("00001:00002"));
        }

        /// <summary>A row of the file: transaction code, card number and name, the other columns empty.</summary>
        private static string Row(string code, string cardNumber, string name) => string.Join(",", new[] { code, cardNumber, name }.Concat(Enumerable.Repeat(string.Empty, 103))) + Environment.NewLine;

        [Fact]
        public void Job2b_TheDoorsACardholderMayOpenExportToExcel()
        {
            // An .xlsx file is a zip package, which is how the asserts below open it.
            var path = Path.Combine(host.ConfigHome, "doors.xlsx");
            Directory.CreateDirectory(host.ConfigHome);
            var doors = host.Run((form, file) => Wait(async () =>
            {
                var doorAccess = new DoorAccessViewModel();
                // Door access is read for card holder id 1.
                doorAccess.DoorAccessModelList = await doorAccess.GetDoorAccessAsync(1, CancellationToken.None);
                doorAccess.ExportExcel(file, CancellationToken.None);
                return doorAccess.DoorAccessModelList.Select(d => d.DoorDescription + " " + d.ScheduleDescription).ToArray();
            }), path);

            // Each row joins door description and schedule description, in server order.
            Assert.Equal(new[] { "Front door Always", "Back door Office hours" }, doors);
            // Cell texts of the workbook are stored in the xl/sharedStrings.xml part, so finding
            // the descriptions there shows they reached the file.
            using (var workbook = System.IO.Compression.ZipFile.OpenRead(path))
            using (var reader = new StreamReader(workbook.GetEntry("xl/sharedStrings.xml").Open()))
            {
                var strings = reader.ReadToEnd();
                Assert.Contains("Front door", strings);
                Assert.Contains("Office hours", strings);
            }
        }

        [Fact]
        public void Job2c_ADoorAccessRowTakesTheAccessTextItIsGiven()
        {
            // The last constructor argument is 0, and the setter must keep the resource text it is
            // given.
            var row = new DoorAccessModel("Front door", "Always", "Site 1", 0);
            row.Access = SR.Deny;
            Assert.Equal(SR.Deny, row.Access);
        }

        /// <summary>
        /// Yields the import screen when it is open, and null otherwise. The waits in Job3 rely on
        /// that null.
        /// </summary>
        private static CardHolderImportView Import(MainForm form) => Screen<CardHolderImportView>(form);

        /// <summary>
        /// "finish" clicks the wizard's Finish button, and any other text clicks Next. Returning
        /// true lets it be passed to Run as a result-returning delegate.
        /// </summary>
        private static bool ClickWizard(MainForm form, string button)
        {
            // The wizard is read from the import screen's private field by name.
            var wizard = WebUiHost.Field<Renvenor.Entrapass.Web.UI.Controls.Wizard.WizardControl>(Import(form), "wizardControl");
            (button == "finish" ? wizard.FinishButton : wizard.NextButton).DoClick();
            return true;
        }

        /// <summary>
        /// Reads the names held in the list control's private list field, which is what the list
        /// shows after a reload.
        /// </summary>
        private static string[] Listed(MainForm form)
            => WebUiHost.Field<System.Collections.Generic.List<CardholderListItemViewModel>>(Screen<CardholderMainView>(form).ListControl, "list").Select(c => c.Model.UserName).ToArray();

        [Fact]
        public void Job3_TheImportAddsTheCardholdersOfAFileLaidOutAsTheExportWritesItAndTheListShowsThem()
        {
            // As the export writes it: the card access group column (107th) a number, or empty.
            var path = Path.Combine(host.ConfigHome, "import.csv");
            Directory.CreateDirectory(host.ConfigHome);
            // Row gives 106 fields: code, card number, name and 103 empty. TrimEnd drops its
            // newline so a 107th field can follow. That field is "2" for Ann and empty for Bob.
            File.WriteAllText(path, Row("+", "00002:00001", "Ann Import").TrimEnd() + ",\"2\"" + Environment.NewLine + Row("+", "00002:00002", "Bob Import").TrimEnd() + "," + Environment.NewLine);
            // The list's import button opens the import wizard.
            OpenCardholdersAndClick("importButton");
            // The wizard opens without blocking, so the test waits for it before reaching into it.
            host.WaitFor(form => Import(form) != null);

            // The file chosen in the file dialog is read (both rows valid), then Next, Import, and Finish once done.
            host.Run((form, file) =>
            {
                // The next file dialog is answered with this path instead of waiting for a user.
                NOpenFileDialog.Answer = dialog => new[] { file };
                try
                {
                    // The select-file page is a private field of the import screen, and its open
                    // button is clicked from there.
                    var selectFile = WebUiHost.Field<Renvenor.Entrapass.Web.UI.Operation.CardHolder.Import.SelectFilePage.SelectFilePageControl>(Import(form), "selectFilePageControl");
                    WebUiHost.Field<NButtonBase>(selectFile, "openFileButton").DoClick();
                }
                finally
                {
                    // Cleared even if the click throws, so no later dialog gets this answer.
                    NOpenFileDialog.Answer = null;
                }

                return true;
            }, path);
            // Validation runs after the file is chosen; the wizard is only advanced once it
            // reports the file valid.
            host.WaitFor(form => WebUiHost.Field<CardHolderImportViewModel>(Import(form), "viewModel").IsValid);
            // First Next: leaves the file page.
            host.Run(ClickWizard, "next");
            // Second Next: starts the import, as the comment above describes.
            host.Run(ClickWizard, "next");
            // Both rows must appear in the import list before Finish is clicked.
            host.WaitFor(form => WebUiHost.Field<CardHolderImportViewModel>(Import(form), "viewModel").CardHolderImportList.Count == 2);
            // Finish closes the wizard; the wait below checks the screen is gone and the list
            // holds Bob.
            host.Run(ClickWizard, "finish");

            // Back on the list, which shows them.
            host.WaitFor(form => Import(form) == null && Listed(form).Contains("Bob Import"));
            // The list call returns only summaries, so each holder found by the "Import" filter is
            // fetched in full to read its CardAccessGroup. Ann's "2" comes back as 2, and Bob's
            // empty column as no group.
            var imported = host.Run(form => Wait(async () =>
            {
                var names = await form.Context.CardholderService.GetListAsync(Renvenor.Entrapass.SmartService.Client.Business.Models.Cards.CardExtraFieldType.All,
                    new Renvenor.Entrapass.SmartService.Client.Business.Models.Cards.CardOptions { Filter = "Import" }, CancellationToken.None);
                var cards = await Task.WhenAll(names.Select(n => form.Context.CardholderService.GetAsync(n.Id.Value, CancellationToken.None)));
                return cards.Select(c => c.UserName + " " + (c.CardAccessGroup?.ToString() ?? "none")).ToArray();
            }));
            Assert.Equal(new[] { "Ann Import 2", "Bob Import none" }, imported);
        }

        [Fact]
        public void Job3b_TheImportRefusesAFileWithATransactionCodeOtherThanPlusOrMinus()
        {
            var path = Path.Combine(host.ConfigHome, "bad.csv");
            Directory.CreateDirectory(host.ConfigHome);
            // The second row's code "*" is neither + nor -, which makes the whole file invalid
            // even though the first row is well formed.
            File.WriteAllText(path, Row("+", "00002:00003", "Cid Import") + Row("*", "00002:00004", "Dan Import"));
            var error = host.Run((form, file) => Wait(async () =>
            {
                var import = new CardHolderImportViewModel();
                // Only validation runs, so neither holder is imported.
                await import.ValidateCSV(file);
                return import.IsValid ? null : import.ErrorText;
            }), path);

            // The error text is the file's name, a newline, then the form's invalid-CSV message.
            Assert.Equal("bad.csv\n" + Renvenor.Entrapass.Web.UI.Resources.SR.InvalidCSVFile, error);
        }

        [Fact]
        public void Job4_ABadgePrintsFrontThenBackOnceThePrintDialogIsAnswered()
        {
            // The print dialog is answered with OK. Before that, a PrintPage handler is attached
            // that records HasMorePages as it stands for each printed page.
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
                    // Two placeholder images serve as front and back.
                    control.PrintBadgeBothSides(Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Placeholders_Default_png.ImageSource,
                        Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Placeholders_Default2_png.ImageSource);
                }
                finally
                {
                    // Cleared even when printing throws, so later print dialogs are not answered
                    // by this handler.
                    NPrintDialog.Answer = null;
                }

                return asked.ToArray();
            });

            // The front page asks for one more page, the back page ends the job.
            Assert.Equal(new[] { true, false }, pages);
        }

        [Fact]
        public void Job4b_AOneSidedBadgeAfterATwoSidedJobStoppedAtItsFrontPagePrintsOnePage()
        {
            // One view model prints twice, so any state left by the first job reaches the second.
            var pages = host.Run(form =>
            {
                var asked = new System.Collections.Generic.List<bool>();
                // The same image serves as front, back and single side.
                var image = Renvenor.Entrapass.Web.UI.Resources.CResources.Image_Placeholders_Default_png.ImageSource;
                var control = new BadgePrintingViewModel();
                try
                {
                    // The two-sided job is stopped once its front page is printed.
                    NPrintDialog.Answer = dialog =>
                    {
                        // Forces each page to end the job, so the two-sided job stops after its
                        // front page.
                        dialog.PrintDocument.PrintPage += (document, args) => args.HasMorePages = false;
                        return ENCommonDialogResult.OK;
                    };
                    // The back side never prints in this job.
                    control.PrintBadgeBothSides(image, image);

                    // The second answer records each page of the one-sided job.
                    NPrintDialog.Answer = dialog =>
                    {
                        dialog.PrintDocument.PrintPage += (document, args) =>
                        {
                            asked.Add(args.HasMorePages);
                            // Ends a job that asks for pages without end.
                            args.HasMorePages &= asked.Count < 3;
                        };
                        return ENCommonDialogResult.OK;
                    };
                    // A correct one-sided job prints one page and records false.
                    control.PrintBadgeOneSide(image);
                }
                finally
                {
                    NPrintDialog.Answer = null;
                }

                return asked.ToArray();
            });

            Assert.Equal(new[] { false }, pages);
        }

        /// <summary>The HID screen (a type internal to the Web UI) when it is on top.</summary>
        private static ContentWidgetBase Hid(MainForm form)
            => form.MainTab.GetTabViewModels().Select(t => t.FirstItem.View?.Navigation.PeekView()).OfType<ContentWidgetBase>().LastOrDefault(v => v.GetType().Name == "CardHolderHidView");

        /// <summary>
        /// Rows of a table held in a private field of the HID screen, selected by the field's name.
        /// </summary>
        private static CTableRow[] Rows(MainForm form, string table) => WebUiHost.Field<CTable>(Hid(form), table).Body.Rows.ToArray();

        [Fact]
        public void Job5_AnHidMobileInvitationIsSentFromTheHidScreenForThePartNumberChosen()
        {
            // The editor of a card holder with a saved e-mail; its HID button opens the HID screen.
            OpenListed("Jane Doe");
            // The HID button in the editor's top panel opens the HID screen over the editor.
            host.Run(form =>
            {
                Screen<CardHolder>(form).TopPanel.HIDButton.DoClick();
                return true;
            });
            // The screen loads its part numbers while busy, so the wait also needs it idle with
            // its single row present.
            host.WaitFor(form => Hid(form) != null && !Hid(form).IsBusy && Rows(form, "boxesTable").Length == 1);

            // The part number row is chosen (a mouse down on the row, which reaches its table), then the invitation sent.
            host.Run(form =>
            {
                // The part number table is read from its private field before the row is clicked.
                var boxes = WebUiHost.Field<CTable>(Hid(form), "boxesTable");
                var row = boxes.Body.Rows.Single();
                var press = new NMouseButtonEventArgs { TargetNode = row, Button = ENMouseButtons.Left, Clicks = 1 };
                // The event args name the row as target with one left click.
                row.InvokeMouseDown(press);
                // OnMouseDown is non-public, so it is looked up on NInputElement with reflection
                // and invoked on the table with the same args.
                typeof(NInputElement).GetMethod("OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(boxes, new object[] { press });

                return true;
            });
            // Waits until the selection carries the part number model named MID-SUB-T100 and the
            // screen is idle again.
            host.WaitFor(form => WebUiHost.Field<CTable>(Hid(form), "boxesTable").Body.SelectedRow?.Tag is Renvenor.Entrapass.SmartService.Client.Business.Models.Cards.Hid.HidPartNumberModel chosen
                && chosen.PartNumberName == "MID-SUB-T100" && !Hid(form).IsBusy);
            host.Run(form =>
            {
                // The send button is read from a private field of the HID screen.
                WebUiHost.Field<NButtonBase>(Hid(form), "sendInvitationIssueMobileIdButton").DoClick();
                return true;
            });
            // Sending makes the screen busy, so the invitations are read only once it is idle with
            // one row.
            host.WaitFor(form => !Hid(form).IsBusy && Rows(form, "invitationsTable").Length == 1);

            // Each row's Tag holds the invitation model, whose status and code are joined for the
            // assert.
            var invitations = host.Run(form => Rows(form, "invitationsTable")
                .Select(r => (Renvenor.Entrapass.SmartService.Client.Business.Models.Cards.Hid.HidUserInvitationModel)r.Tag).Select(i => i.Status + " " + i.InvitationCode).ToArray());
            Assert.Equal(new[] { "PENDING MID-SUB-T100-1-1" }, invitations);
            // The HID screen is on top, so it is popped before the editor, leaving the list for
            // the next job.
            host.Run(form =>
            {
                ((IView)Hid(form)).Navigation.PopView();
                Screen<CardHolder>(form).Navigation.PopView();
                return true;
            });
        }

        // Set and read by code that runs in the Web UI's domain (statics are per domain).
        private static CardHolderViewModel savedEditor;

        /// <summary>
        /// The list's add button opens an empty editor.
        /// </summary>
        private void OpenNewCardholder()
        {
            OpenCardholdersAndClick("addButton");
            host.WaitFor(form => Screen<CardHolder>(form) != null);
        }

        /// <summary>Opens the card holders tab and clicks one of its list's buttons.</summary>
        private void OpenCardholdersAndClick(string button)
        {
            // Adds a tab for the card holders menu, which shows the list's main view.
            host.Run(form =>
            {
                form.MainTab.AddTabPage(form.Context.Menu.OperationCardholdersMenu);
                return true;
            });
            // The list view opens without blocking, so the test waits for it before clicking its
            // buttons.
            host.WaitFor(form => Screen<CardholderMainView>(form) != null);
            host.Run((form, name) =>
            {
                // The button is a private field of the main view, found by the name passed in.
                WebUiHost.Field<NButtonBase>(Screen<CardholderMainView>(form), name).DoClick();
                return true;
            }, button);
        }

        /// <summary>
        /// Clicks the editor header's OK button, which saves. Returning true fits Run's
        /// result-returning form.
        /// </summary>
        private static bool ClickSave(MainForm form)
        {
            Screen<CardHolder>(form).Header.OkCancel.OkButton.DoClick();
            return true;
        }

        [Fact]
        public void Job6_ANewCardholderWithACardIsSavedAndReadBackFromTheServer()
        {
            OpenNewCardholder();
            // Fills the name and the first card's number, then picks the access level described
            // "Office staff" from the one access level row.
            host.Run(form =>
            {
                var editor = Screen<CardHolder>(form);
                editor.TopPanel.NameTextBox.Text = "Pat Doe";
                ((CardHolder.TopPanelControl.CardItemViewHolder)editor.ViewModel.Cards[0]).CardNumberEditText.Text = "00002:00042";
                // An access level chosen (a change the editor tracks): saved, it is no longer unsaved.
                var level = editor.ViewModel.AccessLevelItems.Cast<AccessLevelItemControl>().Single();
                level.AccessLevelComboBox.SelectedIndex = level.AvailableAccessLevels.ToList().FindIndex(a => a.Description == "Office staff");
                // Stored in a static so the later Run, in the same domain, can read the id the
                // save assigns.
                savedEditor = editor.ViewModel;
                return ClickSave(form);
            });
            // The editor closing is the sign the save went through.
            host.WaitFor(form => Screen<CardHolder>(form) == null);

            var saved = host.Run(form => Wait(async () =>
            {
                var card = await form.Context.CardholderService.GetAsync(savedEditor.Model.Id, CancellationToken.None);
                // Fetches the saved holder by that id from the server.
                return card.Id + " " + card.UserName + " " + card.CardNumber1 + " " + card.CardAccessLevels.Single().AccessLevelId;
            }));
            // Expects a positive id without a leading zero, then the name, the card number and
            // access level id 2.
            Assert.Matches("^[1-9][0-9]* Pat Doe 00002:00042 2$", saved);

            // The editor closes with OK and the holder's id: the list reloads and selects the holder.
            host.WaitFor(form => WebUiHost.Field<CardHolderListViewModel>(Screen<CardholderMainView>(form).ListControl, "viewModel").SelectedCard?.Model.UserName == "Pat Doe");
        }

        [Fact]
        public void Job6b_ACardholderWithoutANameIsRefusedWithTheFormsMessage()
        {
            // A new editor is saved with no name entered.
            OpenNewCardholder();
            host.Run(ClickSave);

            // Waits for the form's "name required" message under the name box.
            host.WaitFor(form => Screen<CardHolder>(form).TopPanel.NameErrorMessageLabel.Text == Renvenor.Entrapass.Web.UI.Resources.SR.NameRequired);
            // Id 0 shows that nothing was saved.
            Assert.Equal(0, host.Run(form => Screen<CardHolder>(form).ViewModel.Model.Id));
            // Pops the editor so it does not stay over the list for the next job.
            host.Run(form =>
            {
                Screen<CardHolder>(form).Navigation.PopView();
                return true;
            });
        }

        /// <summary>The names the list's tiles show.</summary>
        private static string[] TileNames(MainForm form)
            => (WebUiHost.Field<Renvenor.Entrapass.Web.UI.Controls.GridView.GridView>(Screen<CardholderMainView>(form).ListControl, "gridView").Items ?? Enumerable.Empty<object>())
                .Select(tile => WebUiHost.Field<NLabel>(tile, "userNameLabel")).Where(label => label.Visibility == ENVisibility.Visible).Select(label => label.Text).ToArray();

        /// <summary>Opens the editor of a listed card holder, as a double click on the list does.</summary>
        private void OpenListed(string name)
        {
            // Adds the card holders tab, the same way OpenCardholdersAndClick does.
            host.Run(form =>
            {
                form.MainTab.AddTabPage(form.Context.Menu.OperationCardholdersMenu);
                return true;
            });
            host.WaitFor(form => Screen<CardholderMainView>(form) != null);
            host.Run((form, holder) =>
            {
                var list = Screen<CardholderMainView>(form).ListControl;
                var listViewModel = WebUiHost.Field<CardHolderListViewModel>(list, "viewModel");
                // Picks the holder by name from a fresh list read. Single throws if the name is
                // missing or appears twice.
                listViewModel.SelectedCard = Wait(async () => (await listViewModel.GetListAsync(CancellationToken.None)).Single(c => c.Model.UserName == holder));
                // Invokes the list control's private double-click handler directly with that
                // selection, which opens its editor.
                WebUiHost.Field<EventHandler<object>>(list, "tableDoubleClick")(list, listViewModel.SelectedCard);
                return true;
            }, name);
            // The editor opens without blocking, so the test waits for it.
            host.WaitFor(form => Screen<CardHolder>(form) != null);
        }

        [Fact]
        public void Job7_ACardholderSelectedInTheListOpensWithItsCardsAndAccessLevelAndTheListPagesThroughEveryHolder()
        {
            OpenListed("John Smith");

            // Reads the editor's non-empty card numbers and each access level row as "site:
            // level", then pops the editor.
            var shown = host.Run(form =>
            {
                var editor = Screen<CardHolder>(form);
                var cards = editor.ViewModel.Cards.Cast<CardHolder.TopPanelControl.CardItemViewHolder>().Select(c => c.CardNumberEditText.Text).Where(n => !string.IsNullOrEmpty(n));
                var levels = editor.ViewModel.AccessLevelItems.Cast<AccessLevelItemControl>().Select(a => a.SiteNameLabel.Text + ": " + a.SelectedAccessLevel?.Description);
                editor.Navigation.PopView();
                return string.Join(", ", cards) + " | " + string.Join(", ", levels);
            });
            Assert.Equal("00001:00002, 00001:00012 | Main site: Office staff", shown);

            // The list's tiles show the card holders' names (the server's card columns name UserName), once a layout
            // gives the grid its width and its scroll area the height of one row of three tiles (the list loads then;
            // the NOV stand-in lays nothing out).
            host.Run(form =>
            {
                // Width 900 and height 145 make room for one row of three tiles. PerformLayout
                // then applies them, which lets the list load its tiles.
                var list = Screen<CardholderMainView>(form).ListControl;
                WebUiHost.Field<Renvenor.Entrapass.Web.UI.Controls.GridView.GridView>(list, "gridView").GetWidget().Width = 900;
                WebUiHost.Field<NDockPanel>(list, "mainPanel").GetFirstAncestorOfType<CScrollContent>().Height = 145;
                form.PerformLayout();
                return true;
            });
            // Tiles appear only after the layout, so the test waits for the first name.
            host.WaitFor(form => TileNames(form).Any());
            Assert.Contains("John Smith", host.Run(TileNames));

            // Three holders a page: the pages, counted from the server's number of holders, show each holder once.
            var all = host.Run(form => Wait(async () => (await new CardHolderListViewModel().GetListAsync(CancellationToken.None)).Select(c => c.Model.UserName).ToArray()));
            var pages = new List<string>();
            // Example with seven holders: pages are read while 0, 3 and 6 are below 7, which gives
            // three pages. The loop stops at 9.
            while (3 * pages.Count < all.Length)
            {
                // Waits until the page's first tile is the holder expected first on it, so a page
                // is read only once it has loaded.
                host.WaitFor((form, first) => TileNames(form).FirstOrDefault() == first, all[3 * pages.Count]);
                // Records "current/max" from the pager labels, then the tile names.
                pages.Add(host.Run(form => Pager<NLabel>(form, "currentPageLabel").Text + "/" + Pager<NLabel>(form, "maxPageLabel").Text + " " + string.Join(", ", TileNames(form))));
                // On the last page the next button is disabled, which ends the loop before a
                // click.
                if (!host.Run(form => Pager<NButton>(form, "nextPageButton").Enabled))
                {
                    break;
                }

                host.Run(form => { Pager<NButton>(form, "nextPageButton").DoClick(); return true; });
            }

            // Ceiling division: seven holders give (7 + 2) / 3 = 3 pages.
            var count = (all.Length + 2) / 3;
            // Each expected page reads like "1/3 a, b, c", with the last page taking whatever
            // holders remain.
            Assert.Equal(Enumerable.Range(0, count).Select(p => (p + 1) + "/" + count + " " + string.Join(", ", all.Skip(3 * p).Take(3))), pages);
        }

        /// <summary>
        /// Reads a private field of the list's private pagination control by name.
        /// </summary>
        private static T Pager<T>(MainForm form, string name)
            => WebUiHost.Field<T>(WebUiHost.Field<PaginationControl>(Screen<CardholderMainView>(form).ListControl, "pagination"), name);
    }
}
