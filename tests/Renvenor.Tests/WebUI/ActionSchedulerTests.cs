/*
 * Drives the web UI's action scheduler through the shared WebUiHost fixture. An operator logs in
 * and the scheduler tab is opened; the jobs then list the seeded actions, add one with a door
 * picked in the component window, refuse an end date before the start, edit and save a seeded
 * action, and close the component window from its header menu. Work on UI objects goes through
 * host.Run, and host.WaitFor waits for a condition on the form. Views' private members are reached
 * by the names passed to WebUiHost.Field, so renaming such a member breaks these jobs. The jobs
 * share the list view that Job1 stores, and Job2 and Job4 change the data the others see.
 */
using System;
using System.Linq;
using System.Threading;
using Nevron.Nov.Dom;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Controls.TableListView;
using Renvenor.Entrapass.Web.UI.Host;
using Renvenor.Entrapass.Web.UI.Host.PlatformDependent;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Operation.ActionScheduler;
using Renvenor.Entrapass.Web.UI.Operation.ActionScheduler.ComponentWindow;
using Renvenor.Entrapass.Web.UI.Operation.ActionScheduler.DetailView;
using Renvenor.Entrapass.Web.UI.Resources;
using Xunit;
using static Renvenor.Tests.WebUI.WebUiHost;

namespace Renvenor.Tests.WebUI
{
    /// <summary>
    /// The action scheduler from the program's start, as the seeded operator "reports" whose rights
    /// open it: the seeded actions listed, one added with its door and listed under its name and requester,
    /// an end before the start refused, the component window closed from its header's menu.
    /// </summary>
    [TestCaseOrderer("Renvenor.Tests.WebUI.ByNameOrderer", "Renvenor.Tests")]
    public class ActionSchedulerTests : IClassFixture<WebUiHost>
    {
        /// <summary>
        /// Static so that the list view opened in Job1 outlives the class instance xUnit creates
        /// per test; the other jobs wait for it to be set.
        /// </summary>
        private static IView listView;
        private readonly WebUiHost host;

        public ActionSchedulerTests(WebUiHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Reads the list view's view model on each call, so callers always see its current item
        /// list.
        /// </summary>
        private static ActionSchedulerListViewModel List() => WebUiHost.Field<ActionSchedulerListViewModel>(listView, "viewModel");

        [Fact]
        public void Job1_TheActionSchedulerListsTheSeededActions()
        {
            // Logs in as the seeded operator. The wait below holds until the operator panel shows
            // its display name.
            host.LogIn("reports", "reports");
            host.WaitFor(form => form.Context.OperatorDockPanelViewModel.OperatorName == "Reports");

            // The operator's rights have to show both the action scheduler and the report menus
            // before the tab is opened.
            Assert.True(host.Run(form => form.Context.Menu.OperationActionSchedulerMenu.Visible && form.Context.Menu.OperationReportMenu.Visible));
            host.Run(form =>
            {
                // Opening the tab from the menu item creates the list view, which is picked out
                // with Screen and kept for the later jobs.
                form.MainTab.AddTabPage(form.Context.Menu.OperationActionSchedulerMenu);
                listView = Screen<ActionSchedulerListView>(form);
                return true;
            });
            // The items load after the view appears, so they are waited for before being read.
            host.WaitFor(form => List().ListItemViewModel != null);

            // Both sides are sorted, so the order in which the seeded actions load does not
            // matter.
            Assert.Equal(new[] { "Unlock front door", "Lock back door" }.OrderBy(d => d),
                host.Run(form => List().ListItemViewModel.Select(i => i.Model.Description).OrderBy(d => d).ToArray()));
            // Each column of the list is shown (its header menu is off).
            Assert.Equal(new[] { SR.RequestedBy, SR.DateTime, SR.ActionTag, SR.ActionName, SR.ActionType, SR.Component, SR.Recurring, SR.RecurringCount },
                host.Run(form => WebUiHost.Field<TableListView>(listView, "tableListView").GetColumnDisplayOrder().Select(c => c.DisplayName).ToArray()));
        }

        /// <summary>
        /// Reaches the view models of whichever detail view is on screen; these throw if none is
        /// open, so callers wait for one first.
        /// </summary>
        private static ActionSchedulerDetailViewModel Detail(MainForm form) => WebUiHost.Field<ActionSchedulerDetailViewModel>(Screen<ActionSchedulerDetailView>(form), "detailViewModel");

        private static ActionSchedulerComponentViewModel Components(MainForm form) => WebUiHost.Field<ActionSchedulerComponentViewModel>(Screen<ActionSchedulerDetailView>(form), "componentViewModel");

        /// <summary>
        /// The component window is a separate Windows Forms window. It is found among the
        /// application's open forms by the type of its content, and null means it is closed.
        /// </summary>
        private static NativeWindowForm ComponentWindow()
            => System.Windows.Forms.Application.OpenForms.OfType<NativeWindowForm>().FirstOrDefault(w => w.WindowModel.Content is ComponentWindowView);

        [Fact]
        public void Job4_AnActionWithAnEndDateOpensWithItsTimeAndDoorListsDoorsToChooseAndKeepsItsTimeWhenSaved()
        {
            host.WaitFor(form => listView != null && List().ListItemViewModel != null);

            // Edit of the seeded "Unlock front door" (an action with an end date).
            host.Run(form =>
            {
                // Selecting the id before the edit click tells the list which action to open.
                List().SelectedActionSchedulerId = List().ListItemViewModel.Single(i => i.Model.Description1 == "Unlock front door").Model.Id;
                WebUiHost.Field<NButtonBase>(listView, "listViewEditButton").DoClick();
                return true;
            });
            // The detail view loads asynchronously; it is ready once IsBusy is off and the
            // selected component list is set.
            host.WaitFor(form => Screen<ActionSchedulerDetailView>(form) is ActionSchedulerDetailView detail && !detail.IsBusy && Detail(form).SelectedComponentList != null);
            // The start time and the chosen door show that the editor opened with the stored
            // action.
            Assert.Equal("2031-01-06 08:00 Front door", host.Run(form =>
                Detail(form).ActionSchedulerModel.StartDate.Value.ToString("yyyy-MM-dd HH:mm") + " " + string.Join(",", Detail(form).SelectedComponentList.Select(c => c.Description))));

            // The component window lists the doors to choose from.
            host.Run(form =>
            {
                // BeginInvoke posts the click to the form's message queue, so host.Run returns
                // without waiting for the component window that the click opens.
                form.BeginInvoke(new Action(() => WebUiHost.Field<NButtonBase>(Screen<ActionSchedulerDetailView>(form), "addButton").DoClick()));
                return true;
            });
            // The window and its component list can appear at different times, so both are waited
            // for. The ?. covers a list that is not loaded yet.
            host.WaitFor(form => ComponentWindow() != null && Components(form).ComponentList?.Any() == true);
            var listed = host.Run(form =>
            {
                var names = Components(form).ComponentList.Select(c => c.Description).ToArray();
                // Closed without choosing, so the action keeps its door.
                ComponentWindow().Close();
                return names;
            });
            Assert.Contains("Back door", listed);

            // Saved as it is, it keeps its time.
            host.WaitFor(form => ComponentWindow() == null);
            host.Run(form =>
            {
                // Saving without changes must keep the stored start time.
                WebUiHost.Field<COkCancel>(Screen<ActionSchedulerDetailView>(form), "oKCancelButton").OkButton.DoClick();
                return true;
            });
            // The detail view leaves the screen once the save completes.
            host.WaitFor(form => Screen<ActionSchedulerDetailView>(form) == null);
            var stored = host.Run(form => Wait(async () =>
            {
                // Id 1 is the seeded action edited above, as the expected name below confirms.
                var action = await ApplicationContext.Current.ActionSchedulerService.GetAsync(1, CancellationToken.None);
                return action.PrimaryName + " " + action.StartDate.Value.ToString("yyyy-MM-dd HH:mm");
            }));
            Assert.Equal("Unlock front door 2031-01-06 08:00", stored);
        }

        /// <summary>
        /// Runs the async work on the thread pool and blocks for its result, so its continuations
        /// never need the thread that is blocked.
        /// </summary>
        private static T Wait<T>(Func<System.Threading.Tasks.Task<T>> work) => System.Threading.Tasks.Task.Run(work).GetAwaiter().GetResult();

        [Fact]
        public void Job2_AnUnlockThenLockActionIsAddedWithItsDoorAndListedWithItsNameAndRequester()
        {
            // Waits until the list is loaded and not busy before clicking Add.
            host.WaitFor(form => listView != null && List().ListItemViewModel != null && !((ContentWidgetBase)listView).IsBusy);
            host.Run(form =>
            {
                WebUiHost.Field<NButtonBase>(listView, "listViewAddButton").DoClick();
                return true;
            });
            // Add pushes a new detail view on the list's navigation stack, and it is used only
            // once it has loaded.
            host.WaitFor(form => listView.Navigation.PeekView() is ActionSchedulerDetailView view && !view.IsBusy);

            // Unlock then lock door, its door chosen in the component window.
            host.Run(form =>
            {
                // PeekView returns the top of the navigation stack, which is the detail view just
                // pushed.
                var view = listView.Navigation.PeekView();
                var detail = WebUiHost.Field<ActionSchedulerDetailViewModel>(view, "detailViewModel");
                detail.PrimaryName = "Unlock lobby";
                // The combo index is looked up in the metadata's action dictionary, so the order
                // of actions in the UI is not assumed.
                WebUiHost.Field<NComboBox>(view, "actionComboBox").SelectedIndex =
                    WebUiHost.Field<ActionSchedulerMetaDataViewModel>(listView, "metaDataViewModel").ScheduleActionDictionary.IndexOf(ScheduleAction.UnlockThenLockDoor);
                detail.ActionSchedulerModel.StartDate = new DateTime(2031, 2, 1, 9, 0, 0);
                // The end falls later on the same day as the start, so this action passes the date
                // check that Job3 fails.
                detail.ActionSchedulerModel.EndDate = new DateTime(2031, 2, 1, 17, 0, 0);
                // Index 1 of the recurring choices; the listed row later shows Weekly with
                // Recurring true.
                detail.RecurringTypeSelectedIndex = 1;
                form.BeginInvoke(new Action(() => WebUiHost.Field<NButtonBase>(view, "addButton").DoClick()));
                return true;
            });
            // The list box fills after the window opens, so its items are waited for.
            host.WaitFor(form => ComponentWindow() is NativeWindowForm window && WebUiHost.Field<CListBox>(window.WindowModel.Content, "componentListBox").Items.Count > 0);
            host.Run(form =>
            {
                var doors = WebUiHost.Field<CListBox>(ComponentWindow().WindowModel.Content, "componentListBox");
                // Each item carries its ActionSchedulerComponentModel in Tag, which lets the door
                // be picked by its description.
                doors.Selection.SingleSelect(doors.Items.Cast<NListBoxItem>().Single(i => ((ActionSchedulerComponentModel)i.Tag).Description == "Front door"));
                ComponentWindow().WindowModel.Footer.OkCancel.OkButton.DoClick();
                return true;
            });
            // OK closes the window and stores the chosen door as ActionComponent1Id, which is 1
            // for this door.
            host.WaitFor(form => ComponentWindow() == null && WebUiHost.Field<ActionSchedulerDetailViewModel>(listView.Navigation.PeekView(), "detailViewModel").ActionSchedulerModel.ActionComponent1Id == 1);

            // The editor's OK saves and pops back to the list, which reloads on that result.
            host.Run(form =>
            {
                WebUiHost.Field<COkCancel>(listView.Navigation.PeekView(), "oKCancelButton").OkButton.DoClick();
                return true;
            });
            // The list reloads after the editor pops. Three items means the two seeded actions
            // plus the new one.
            host.WaitFor(form => listView.Navigation.PeekView() == listView && List().ListItemViewModel.Count == 3);

            // One line holds the name, requester, door, start, recurring type and flag, so a
            // single assertion shows every field.
            var added = host.Run(form => List().ListItemViewModel.Where(i => i.Model.Description1 == "Unlock lobby")
                .Select(i => i.Model.Description + " " + i.Model.OperatorName + " " + i.ComponentText + " " + i.Model.StartDate.Value.ToString("yyyy-MM-dd HH:mm") + " " + i.Model.RecurringType + " " + i.Model.Recurring).Single());
            Assert.Equal("Unlock lobby Reports Front door 2031-02-01 09:00 " + RecurringType.Weekly + " True", added);
        }

        [Fact]
        public void Job3_AnEndDateBeforeTheStartIsRefused()
        {
            host.WaitFor(form => listView != null && List().ListItemViewModel != null);
            var errors = host.Run(form =>
            {
                var metaData = WebUiHost.Field<ActionSchedulerMetaDataViewModel>(listView, "metaDataViewModel");
                // Built directly, without the UI, with the end earlier than the start. The
                // end-date box is marked visible and the component list is empty rather than null,
                // so the date rule is what fails.
                var detail = new ActionSchedulerDetailViewModel(0, metaData)
                {
                    ActionSchedulerModel = new Renvenor.Entrapass.SmartService.Client.Business.Models.ActionScheduler.ActionSchedulerModel
                    {
                        PrimaryName = "Backwards",
                        StartDate = new DateTime(2031, 3, 2, 10, 0, 0),
                        EndDate = new DateTime(2031, 3, 1, 10, 0, 0)
                    },
                    EndDatePairBoxVisibility = ENVisibility.Visible,
                    SelectedComponentList = new System.Collections.Generic.List<ActionSchedulerComponentModel>()
                };
                // Only the error messages are kept, so the check holds whatever other errors the
                // validator also reports.
                return new ActionSchedulerValidator().Validate(detail).Errors.Select(e => e.ErrorMessage).ToArray();
            });

            // The resource text the validator reports for this rule has to be among the errors.
            Assert.Contains(SR.TheEndDateMustBeSuperior, errors);
        }

        [Fact]
        public void Job5_TheComponentWindowClosesFromItsHeaderMenu()
        {
            // Job5 needs the list itself on top of the navigation, so no editor is left open from
            // an earlier job.
            host.WaitFor(form => listView != null && listView.Navigation.PeekView() == listView && !((ContentWidgetBase)listView).IsBusy);
            host.Run(form =>
            {
                WebUiHost.Field<NButtonBase>(listView, "listViewAddButton").DoClick();
                return true;
            });
            host.WaitFor(form => listView.Navigation.PeekView() is ActionSchedulerDetailView view && !view.IsBusy);
            host.Run(form =>
            {
                form.BeginInvoke(new Action(() => WebUiHost.Field<NButtonBase>(listView.Navigation.PeekView(), "addButton").DoClick()));
                return true;
            });
            host.WaitFor(form => ComponentWindow() is NativeWindowForm window && WebUiHost.Field<CListBox>(window.WindowModel.Content, "componentListBox").Items.Count > 0);

            // A right click on the header opens its menu, whose Close closes the window (and the menu).
            host.Run(form =>
            {
                var header = WebUiHost.Field<NativeWindowHeader>(ComponentWindow(), "header");
                var menu = WebUiHost.Field<ContextMenuControl>(header, "contextMenu");
                // A right-click whose target is the header's content panel is handed straight to
                // the menu, which builds and shows its items.
                menu.ShowContextMenuOnRightClick(new NMouseButtonEventArgs { Button = ENMouseButtons.Right, CurrentTargetNode = WebUiHost.Field<NDockPanel>(header, "contentPanel") });
                // The Close item is found by the Id of the header's closeMenuItem, which each menu
                // item keeps in its Tag.
                var close = WebUiHost.Field<NMenu>(menu, "contextMenu").Items.OfType<NMenuItem>()
                    .Single(i => (Guid)i.Tag == WebUiHost.Field<ContextMenuItemModel>(header, "closeMenuItem").Id);
                // MenuItem_Click is non-public, so it is invoked through reflection with an event
                // naming the Close item.
                typeof(ContextMenuControl).GetMethod("MenuItem_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(menu, new object[] { new NEventArgs(close) });
                return true;
            });
            host.WaitFor(form => ComponentWindow() == null);
            // Closing the window leaves the detail view on top of the list.
            Assert.True(host.Run(form => listView.Navigation.PeekView() is ActionSchedulerDetailView));
        }
    }
}
