/*
 * Builds the tenant-list configuration tab and wires it to a TenantListControl, which owns the
 * data, selection and state. The constructor builds the static widget tree and attaches click
 * commands to the buttons. Created then creates the list control, places its parts into that tree,
 * binds button and panel state to it, and loads the list. Each button pushes a
 * TenantListDetailView or TenantDetailView built from the control's current selection. Resume
 * reloads the list when a pushed view returns OK or Saved. Created has to run after the
 * constructor, because it fills panels that the constructor creates.
 */
using Nevron.Nov;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Configuration.Tenant
{
    public class TenantView : TabViewBase
    {
        /// <summary>
        /// These three panels are what GetLeftSideBarWidget, GetTopWidget and GetCenterWidget hand
        /// to the tab base class.
        /// </summary>
        private NDockPanel leftColumnPanel;
        private NDockPanel topPanel;
        private NDockPanel mainPanel;
        private NStackPanel centerContainerPanel;
        private NStackPanel actionBarPanel;

        private NStackPanel topGreyBarPanel;
        private NStackPanel topGreyBarLeftPanel;
        private NStackPanel topGreyBarRightPanel;

        private CImageSecondaryButton addButton;
        private CImageSecondaryButton editButton;
        private CImageSecondaryButton duplicateButton;
        private CImageSecondaryButton deleteButton;
        private CImageSecondaryButton addTenantButton;
        private CImageSecondaryButton editTenantButton;

        private TenantListControl tenantListControl;
        private CH1Label noTenantGroupReminderLabel;
        private CH3Label noResultsFound;

        /// <summary>
        /// Both splash panels share the center dock area of mainPanel with centerContainerPanel,
        /// and their visibility is driven by bindings on tenantListControl.
        /// </summary>
        private NSingleVisiblePanel noTenantGroupSplashPanel;
        private CH1Label noTenantGroupSelectedReminderLabel;
        private NSingleVisiblePanel noTenantGroupSelectedSplashPanel;

        public TenantView()
            : base(ViewNameHelper.CreateViewName(ViewTopSection.Configuration, ViewSubSection.TenantList))
        {
            //this is a workaround for disabling scrolling -> scroll bar is not needed
            IsScrollable = false;
            // InitializeComponents must come first, because InitializeCommands attaches to the
            // button fields it creates. tenantListControl does not exist yet at this point; it is
            // created in Created.
            InitializeComponents();
            InitializeCommands();
            Help = GetHelpFilePath.TenantsView;
        }

        /// <summary>
        /// Every call here dereferences tenantListControl, so this only works after
        /// InitializeTenantListControl, which is the order Created uses.
        /// </summary>
        private void InitializeBindings()
        {
            tenantListControl.BindWidgetVisibilityToTenantGroupInSystem(addTenantButton);
            tenantListControl.BindWidgetVisibilityToTenantGroupInSystem(editTenantButton);
            tenantListControl.BindWidgetVisibilityToTenantGroupInSystem(topGreyBarPanel);

            // The list-level add button depends only on access rights. The list-level edit,
            // duplicate and delete buttons below also require a tenant group to be selected.
            tenantListControl.BindWidgetEnabledToAccessRights(addButton, TenantActionType.Add);
            // Editing a tenant requires a tenant selected in the table, not just a group.
            tenantListControl.BindWidgetEnabledToTenantSelected(editTenantButton, TenantActionType.Edit);
            tenantListControl.BindWidgetEnabledToTenantGroupSelected(addTenantButton, TenantActionType.Add);
            tenantListControl.BindWidgetEnabledToTenantGroupSelected(editButton, TenantActionType.Edit);
            tenantListControl.BindWidgetEnabledToTenantGroupSelected(duplicateButton, TenantActionType.Duplicate);
            tenantListControl.BindWidgetEnabledToTenantGroupSelected(deleteButton, TenantActionType.Delete);

            tenantListControl.BindWidgetVisibilityToNoResults(noResultsFound);
            tenantListControl.BindWidgetVisibilityToNoTenantGroupInSystem(noTenantGroupSplashPanel);
            tenantListControl.BindWidgetVisibilityToNoTenantGroupSelected(noTenantGroupSelectedSplashPanel);

            // The center content appears only while a group is selected; otherwise the splash
            // panels bound above cover the center area.
            tenantListControl.BindWidgetVisibilityToTenantGroupSelected(centerContainerPanel);
        }

        public void InitializeCommands()
        {
            // Adding a list opens the detail view with no id.
            Command(() =>
            {
                var view = new TenantListDetailView();
                Navigation.PushView(() => view);
            })
            .ClickOn(addButton);

            Command(() =>
            {
                OpenTenantListDetail();
            })
            .ClickOn(editButton);

            Command(() =>
            {
               // Duplicate uses the same constructor as edit (see OpenTenantListDetail) but passes
               // true instead of false as the second argument. It reads the group selected at
               // click time.
               var view = new TenantListDetailView(tenantListControl.SelectedTenantGroup.Id,true);
                Navigation.PushView(() => view);

            })
            .ClickOn(duplicateButton);

            Command(() =>
            {
                // A new tenant is created inside the selected group; editing passes both the group
                // and the selected tenant.
                Navigation.PushView(() => new TenantDetailView(tenantListControl.SelectedTenantGroup));
            })
            .ClickOn(addTenantButton);

            Command(() =>
            {
                OpenTenantDetail();
            })
            .ClickOn(editTenantButton);

            Command(DeleteTenantList).ClickOn(deleteButton, false);
        }

        /// <summary>
        /// Runs as async void from the delete command. After an OK confirmation it deletes the
        /// selected group through the control and then reloads the list. A cancelled operation is
        /// swallowed.
        /// </summary>
        private async void DeleteTenantList()
        {
            try
            {
                // The button is disabled while the confirmation is being shown. It is re-enabled
                // as soon as the call returns, whatever the answer.
                deleteButton.Enabled = false;
                var view = ApplicationContext.Current.WindowManager.ShowDeleteConfirmation(null,SR.DeleteTenantList, SR.DeleteTenantListConfirmation);
                deleteButton.Enabled = true;

                // Only OK deletes; any other result leaves the list untouched and skips the
                // refresh.
                if (view.WindowResult == ENWindowResult.OK)
                {
                    IsBusy = true;
                    await tenantListControl.DeleteTenantGroup();
                    await tenantListControl.RefreshListAsync();
                    IsBusy = false;
                }
            }
            catch (OperationCanceledException)
            {

            }
        }

        /// <summary>
        /// The base Created runs first, then the control is created, then the bindings attach to
        /// it, and only then is the list loaded under the busy indicator.
        /// </summary>
        public override async void Created()
        {
            base.Created();
            InitializeTenantListControl();
            InitializeBindings();
            IsBusy = true;
            await tenantListControl.RefreshListAsync();
            IsBusy = false;
        }

        /// <summary>
        /// Called when a pushed detail view closes. The list reloads only for OK or Saved, under
        /// IsCenterBusy rather than IsBusy.
        /// </summary>
        public override async void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);
            try
            {
                if (windowResult == ENWindowResult.OK ||
                    windowResult == ENWindowResult.Saved)
                {
                    IsCenterBusy = true;
                    await tenantListControl.RefreshListAsync();
                    IsCenterBusy = false;
                }
            }
            catch (OperationCanceledException)
            {

            }
        }

        /// <summary>
        /// Shared by the edit button and a double-click on a group; false is the second argument,
        /// where duplicate passes true.
        /// </summary>
        private void OpenTenantListDetail()
        {
            Navigation.PushView(() => new TenantListDetailView(tenantListControl.SelectedTenantGroup.Id, false));
        }

        private void OpenTenantDetail()
        {
            // Shared by the edit-tenant button and a double-click on a table row.
            Navigation.PushView(() => new TenantDetailView(tenantListControl.SelectedTenantGroup, tenantListControl.SelectedTenant));
        }

        public override NWidget GetCenterWidget()
        {
            return mainPanel;
        }

        public override NWidget GetTopWidget()
        {
            return topPanel;
        }

        public override NWidget GetLeftSideBarWidget()
        {
            return leftColumnPanel;
        }

        /// <summary>
        /// The event argument is ignored; the control's current SelectedTenantGroup is used
        /// instead.
        /// </summary>
        private void TenantGroupListItemDoubleClick(object sender, TenantGroupFieldModel e)
        {
            OpenTenantListDetail();
        }

        /// <summary>
        /// As with the group handler, the clicked item is ignored and the control's current
        /// selection is opened.
        /// </summary>
        private void TenantGroupTableItemDoubleClick(object sender, TenantFieldModel e)
        {
            OpenTenantDetail();
        }

        private void InitializeComponents()
        {
            // Wraps a widget in a left-to-right stack panel placed at the vertical center, so
            // buttons sit centered in their bar.
            NWidget WrapToAllowVerticalCenter(NWidget widget)
            {
                NStackPanel panel = new NStackPanel();
                panel.Direction = ENHVDirection.LeftToRight;
                panel.VerticalPlacement = ENVerticalPlacement.Center;
                panel.Add(widget);
                return panel;
            }
            mainPanel = new NDockPanel();
            mainPanel.VerticalPlacement = ENVerticalPlacement.Fill;
            mainPanel.HorizontalPlacement = ENHorizontalPlacement.Fill;

            topPanel = new NDockPanel();
            topPanel.VerticalPlacement = ENVerticalPlacement.Fill;
            topPanel.HorizontalPlacement = ENHorizontalPlacement.Fill;

            leftColumnPanel = new NDockPanel() { UserClass = "AutoCompleteSideBar" };

            actionBarPanel = new NStackPanel { UserClass = "CommonActionBar", Direction = ENHVDirection.LeftToRight, HorizontalSpacing = 10 };
            // With FillMode First, extra width goes to the first child, topGreyBarLeftPanel. This
            // leaves topGreyBarRightPanel at the far end.
            topGreyBarPanel = new NStackPanel { UserClass = "CommonTopBar", Direction = ENHVDirection.LeftToRight, FillMode = ENStackFillMode.First, HorizontalSpacing = 10 };
            topGreyBarLeftPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, HorizontalSpacing = 10 };
            // Because this panel lays out right to left, editTenantButton, which is added first,
            // appears rightmost with addTenantButton to its left.
            topGreyBarRightPanel = new NStackPanel { Direction = ENHVDirection.RightToLeft, HorizontalSpacing = 10 };

            centerContainerPanel = new NStackPanel();
            centerContainerPanel.AddUserClass("CommonOffset30AllAround");

            addButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Add);
            addButton.Label.Text = SR.AddList;
            editButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Edit);
            editButton.Label.Text = SR.EditList;
            duplicateButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Duplicate);
            duplicateButton.Label.Text = SR.DuplicateList;
            deleteButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Delete);
            deleteButton.Label.Text = SR.DeleteList;

            addTenantButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Add);
            addTenantButton.Label.Text = SR.AddTenant;
            editTenantButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Edit);
            editTenantButton.Label.Text = SR.EditTenant;

            noResultsFound = new CH3Label(SR.NoResultsFound) { TextAlignment = ENContentAlignment.TopCenter, HorizontalPlacement = ENHorizontalPlacement.Center };
            noResultsFound.UserClass = "Italic";

            topGreyBarRightPanel.Add(WrapToAllowVerticalCenter(editTenantButton));
            topGreyBarRightPanel.Add(WrapToAllowVerticalCenter(addTenantButton));

            actionBarPanel.Add(WrapToAllowVerticalCenter(addButton));
            actionBarPanel.Add(WrapToAllowVerticalCenter(editButton));
            actionBarPanel.Add(WrapToAllowVerticalCenter(duplicateButton));
            actionBarPanel.Add(WrapToAllowVerticalCenter(deleteButton));

            topGreyBarPanel.Add(topGreyBarLeftPanel);
            topGreyBarPanel.Add(topGreyBarRightPanel);

            // The no-results label and, later, the control's group list both sit in the center
            // area of the left column.
            leftColumnPanel.Add(noResultsFound, ENDockArea.Center);

            noTenantGroupSplashPanel = new NSingleVisiblePanel();
            noTenantGroupSplashPanel.HorizontalPlacement = ENHorizontalPlacement.Fill;
            noTenantGroupSplashPanel.VerticalPlacement = ENVerticalPlacement.Fill;

            noTenantGroupReminderLabel = new CH1Label(SR.NoTenantsInSystem) { HorizontalPlacement = ENHorizontalPlacement.Center, VerticalPlacement = ENVerticalPlacement.Center, TextAlignment = ENContentAlignment.MiddleCenter };
            noTenantGroupReminderLabel.UserClass = "Italic";


            // Splash Screen when no selection is made
            noTenantGroupSelectedSplashPanel = new NSingleVisiblePanel();
            noTenantGroupSelectedSplashPanel.HorizontalPlacement = ENHorizontalPlacement.Fill;
            noTenantGroupSelectedSplashPanel.VerticalPlacement = ENVerticalPlacement.Fill;

            noTenantGroupSelectedReminderLabel = new CH1Label(SR.SelectTenantListToContinueMessage) { HorizontalPlacement = ENHorizontalPlacement.Center, VerticalPlacement = ENVerticalPlacement.Center, TextAlignment = ENContentAlignment.MiddleCenter };

            noTenantGroupSelectedReminderLabel.UserClass = "Italic";
            noTenantGroupSplashPanel.Add(noTenantGroupReminderLabel);
            noTenantGroupSelectedSplashPanel.Add(noTenantGroupSelectedReminderLabel);

            // Both bars dock at Top in the order they are added, so the action bar sits above the
            // grey bar.
            topPanel.Add(actionBarPanel, ENDockArea.Top);
            topPanel.Add(topGreyBarPanel, ENDockArea.Top);
            mainPanel.Add(centerContainerPanel, ENDockArea.Center);
            // All three children share the center dock area; the visibility bindings decide which
            // of them is seen.
            mainPanel.Add(noTenantGroupSplashPanel, ENDockArea.Center);
            mainPanel.Add(noTenantGroupSelectedSplashPanel, ENDockArea.Center);
        }

        private void InitializeTenantListControl()
        {
            // The control is built through CreateControl, and its double-click events are routed
            // to the same open methods the edit buttons use.
            tenantListControl = this.CreateControl(() => new TenantListControl());
            tenantListControl.TenantTableItemDoubleClick += TenantGroupTableItemDoubleClick;
            tenantListControl.TenantGroupListItemDoubleClick += TenantGroupListItemDoubleClick;
            tenantListControl.AttachToLayoutUpdate = true;

            var vardoor = tenantListControl.TenantListTable.GetWidget();
            vardoor.VerticalPlacement = ENVerticalPlacement.Top;
            // The table's maximum height follows its parent's height minus 60. For example, a
            // 500-high parent caps the table at 440.
            vardoor.SetFx(NBoxElement.MaxHeightProperty, "$Parent.Height - 60");
            tenantListControl.TenantGroupList.VerticalPlacement = ENVerticalPlacement.Top;

            // The control's group label fills the left part of the grey bar, next to the tenant
            // buttons on the right.
            topGreyBarLeftPanel.Add(tenantListControl.TenantGroupLabel);
            leftColumnPanel.Add(tenantListControl.AutoComplete, ENDockArea.Top);
            leftColumnPanel.Add(new NLabel(), ENDockArea.Center);
            leftColumnPanel.Add(tenantListControl.TenantGroupList, ENDockArea.Center);
            centerContainerPanel.Add(tenantListControl.TenantListTable);
        }
    }
}
