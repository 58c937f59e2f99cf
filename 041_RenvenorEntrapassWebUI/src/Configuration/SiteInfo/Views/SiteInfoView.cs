/*
 * Provides the configuration tab for viewing and editing a site: the left side bar holds the site
 * filter list, the center holds either the empty template or a site form, and the top holds Save
 * and Cancel. Created loads the site list, fills the filter, and derives the view-model flags. It
 * then loads the operator's default site, or the first site (storing its id as the default),
 * before wiring commands and bindings. Picking a site asks CanDestroy whether leaving the current
 * edits is allowed. If so, the site is loaded and the center replaced; if not, the list selection
 * reverts.
 */
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Configuration.SiteInfo.Controls;
using Renvenor.Entrapass.Web.UI.Configuration.SiteInfo.ViewModels;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Site.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Configuration.SiteInfo.Views
{
    public class SiteInfoView : TabViewBase
    {
        private readonly SiteInfoViewModel viewModel;
        private readonly bool addDelayOnLoad;
        private NDockPanel mainPanel;
        private NStackPanel leftPanel;
        private NStackPanel topPanel;
        private COkCancel okCancelButton;
        private SiteSearchFilterControl siteSearchFilterControl;
        private SiteInfoEmptyTemplateControl siteInfoEmptyTemplateControl;
        private SiteFormViewControl siteFormViewControl;

        /// <summary>
        /// Only the Cancel command uses this constructor; the flag adds a 500 ms wait to the load
        /// in Created.
        /// </summary>
        private SiteInfoView(bool addDelayOnLoad)
            : this()
        {
            this.addDelayOnLoad = addDelayOnLoad;
        }

        public SiteInfoView()
            : base(ViewNameHelper.CreateViewName(ViewTopSection.Configuration, ViewSubSection.SiteInfo))
        {
            Title = SR.SiteInfo;
            viewModel = new SiteInfoViewModel();
            InitializeComponents();
            Help = GetHelpFilePath.ConfigurationSiteView;
            SetActionButtons(okCancelButton);
        }

        /// <summary>
        /// Items with an empty UserId are ignored. PreviousSelectedItem is updated before loading,
        /// so a later rejected selection reverts to this item even if the load throws.
        /// </summary>
        private async void SiteSearchFilterControl_SelectionChanged(object sender, NSelectEventArgs<NListBoxItem> arg)
        {
            if (!string.IsNullOrEmpty(arg.Item.UserId))
            {
                if (CanDestroy())
                {
                    siteSearchFilterControl.PreviousSelectedItem = arg.Item;
                    try
                    {
                        // Tracking is cleared before the load, and RefreshContent starts tracking
                        // on the new model afterwards.
                        ClearTrackingChanges();
                        await viewModel.SetAsync(arg.Item.UserId.ToInt32(), CancellationToken);
                        // The default site changes only after SetAsync completes without throwing.
                        ApplicationContext.Current.OperatorSpace.SiteInfo.DefaultSite = arg.Item.UserId.ToInt32();
                    }
                    catch (ComponentDoesNotExistException)
                    {
                        // After the modal, execution still reaches RefreshContent; a cancellation
                        // instead returns before the center is touched.
                        ApplicationContext.Current.WindowManager.ShowComponentDoesNotExistModal();
                    }
                    catch (OperationCanceledException)
                    {
                        return;
                    }

                    RefreshContent();
                    viewModel.IsOkCancelEnabled = true;
                }
                else
                {
                    siteSearchFilterControl.SelectPreviousItem();
                }
            }
        }

        private void RefreshContent()
        {
            StartTrackingChanges(viewModel.SelectedSiteModel);
            siteFormViewControl = CreateControl(() => new SiteFormViewControl(viewModel.SelectedSiteModel, SiteInfoContext.Configuration));
            // This removes the last child of mainPanel: the empty template the first time, then
            // the previous site form. It relies on the center content always being the last child.
            mainPanel.RemoveChildAt(mainPanel.GetChildrenCount() - 1);
            mainPanel.Add(siteFormViewControl, ENDockArea.Center);
        }

        public override async void Created()
        {
            base.Created();

            // On cancellation the method returns here, so IsBusy stays true and commands and
            // bindings are not wired.
            IsBusy = true;
            try
            {
                Task<IEnumerable<SiteFieldModel>> siteListTask = viewModel.GetListAsync(CancellationToken);
                // When the view was built by Cancel, loading takes at least 500 ms; both tasks
                // observe the view's CancellationToken.
                Task delayTask = addDelayOnLoad ? Task.Delay(500, CancellationToken) : Task.CompletedTask;

                await Task.WhenAll(siteListTask, delayTask);

                // Result is read only after WhenAll has completed, so it does not block.
                viewModel.SiteList = siteListTask.Result;
                siteSearchFilterControl.SiteList = siteListTask.Result;
                siteSearchFilterControl.SelectFirstItem();
            }
            catch (OperationCanceledException)
            {
                return;
            }

            // With 3 sites, MoreThanOneSiteInSystem is true, NoSitesInSystem false and NoSelection
            // true. With 0 sites, NoSitesInSystem is true and NoSelection false. A null list
            // leaves NoSitesInSystem false and NoSelection true.
            viewModel.MoreThanOneSiteInSystem = viewModel.SiteList != null && viewModel.SiteList.Count() > 1;
            viewModel.NoSitesInSystem = viewModel.SiteList != null && !viewModel.SiteList.Any();
            viewModel.NoSelection = !viewModel.NoSitesInSystem;

            try
            {
                // A DefaultSite of 0 means no default. Otherwise that site is loaded, shown in the
                // form, and Cancel enabled.
                if (ApplicationContext.Current.OperatorSpace.SiteInfo.DefaultSite != 0)
                {
                    await viewModel.SetAsync(ApplicationContext.Current.OperatorSpace.SiteInfo.DefaultSite, CancellationToken);
                    RefreshContent();
                    viewModel.IsOkCancelEnabled = true;
                }
                else if (ApplicationContext.Current.OperatorSpace.SiteInfo.DefaultSite == 0 && !viewModel.NoSitesInSystem)
                {
                    // In this branch the first site only becomes the loaded model and stored
                    // default; the center is not refreshed. If SiteList is null, FirstOrDefault
                    // throws ArgumentNullException, which the catch below absorbs.
                    SiteFieldModel model = viewModel.SiteList.FirstOrDefault();
                    await viewModel.SetAsync(model.Id, CancellationToken);
                    ApplicationContext.Current.OperatorSpace.SiteInfo.DefaultSite = model.Id;
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (ArgumentNullException)
            {
            }
            catch (SmartServiceExceptionBase)
            {
            }

            // These run after the default-site block whether or not its load failed.
            InitializeCommands();
            InitializeBindings();

            IsBusy = false;
        }

        private void InitializeCommands()
        {
            Command(async () =>
            {
                // The busy flag is posted to the dispatcher without awaiting. Tracking is cleared
                // before saving, and a cancelled save still clears the busy flag.
                Dispatcher.InvokeAsync(() => IsBusy = true);
                try
                {
                    ClearTrackingChanges();
                    await siteFormViewControl.SaveClick();
                }
                catch (OperationCanceledException)
                {
                }

                Dispatcher.InvokeAsync(() => IsBusy = false);
            })
            .ClickOn(okCancelButton.OkButton, true);

            // Cancel discards unsaved edits by rebuilding the whole view, using the delayed-load
            // constructor.
            Command(viewModel, m => () => { Navigation.ReplaceView(() => new SiteInfoView(true)); })
            .ClickOn(okCancelButton.CancelButton, false);
        }

        private void InitializeBindings()
        {
            // Save follows EnableSave, while Cancel follows IsOkCancelEnabled, which becomes true
            // once a site form is shown.
            Binding(viewModel, m => m.EnableSave)
                .On(okCancelButton.OkButton, t => t.Enabled)
                .OneWay();

            Binding(viewModel, m => m.IsOkCancelEnabled)
                .On(okCancelButton.CancelButton, t => t.Enabled)
                .OneWay();
        }

        public override NWidget GetLeftSideBarWidget()
        {
            return leftPanel;
        }

        public override NWidget GetCenterWidget()
        {
            return mainPanel;
        }

        public override NWidget GetTopWidget()
        {
            return topPanel;
        }

        private void InitializeComponents()
        {
            mainPanel = new NDockPanel
            {
                VerticalPlacement = ENVerticalPlacement.Fill,
                HorizontalPlacement = ENHorizontalPlacement.Fill
            };

            leftPanel = new NStackPanel
            {
                FillMode = ENStackFillMode.Last,
                FitMode = ENStackFitMode.Last
            };

            okCancelButton = new COkCancel(SR.Save)
            {
                UserClass = "OkCancel"
            };
            topPanel = new NStackPanel
            {
                UserClass = "TenantDetailActionBar"
            };
            topPanel.Add(okCancelButton);

            // The selection handler is attached at construction, but the list is filled later in
            // Created.
            siteSearchFilterControl = CreateControl(() => new SiteSearchFilterControl());
            siteSearchFilterControl.SelectionChanged += SiteSearchFilterControl_SelectionChanged;
            leftPanel.Add(siteSearchFilterControl);

            // The empty template shares the view model, so its labels follow the flags that
            // Created sets. It stays the last child of mainPanel until RefreshContent replaces it.
            siteInfoEmptyTemplateControl = CreateControl(() => new SiteInfoEmptyTemplateControl(viewModel));
            mainPanel.Add(siteInfoEmptyTemplateControl, ENDockArea.Center);
        }
    }
}
