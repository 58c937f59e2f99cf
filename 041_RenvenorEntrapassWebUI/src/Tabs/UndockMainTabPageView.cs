/*
 * Hosts one main tab page in its own native window. When the window is created, it moves the tab's
 * header widget into the window title bar and the tab's content widget into a local panel, beneath
 * a collapsible copy of the main menu. Two view models work together: the shared tab-page model
 * holds item, split, docked and menu state, and a local model holds whether the menu is open and
 * whether the user opened it by hand. Picking a menu entry replaces the selected item's view only
 * if the current view allows itself to be destroyed. The dock button marks the page docked and
 * closes the window, and if the window is disposed while still undocked, both items are cleared.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Main;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Tabs
{
    public class UndockMainTabPageView : WindowViewBase
    {
        /// <summary>
        /// Holds local menu state, and its changes drive the menu visibility and chevron bindings.
        /// </summary>
        private readonly UndockMainTabPageViewModel viewModel;
        /// <summary>
        /// The shared tab-page model passed in; values written here, such as MenuOpened and Docked,
        /// stay on that object after this window is gone.
        /// </summary>
        private readonly MainTabPageViewModel tabPageViewModel;
        private readonly MainTabPageHeaderControl headerControl;
        private readonly MainTabPageContentControl contentControl;

        private NStackPanel mainPanel;
        private NStackPanel collapsePanel;
        private CLabelImageButton collapseIcon;
        private NTransformContent collapseIconTransformContent;
        private NButton collapseButton;
        /// <summary>
        /// Created on first access to Value, which InitializeComponents triggers when it builds the
        /// menu control.
        /// </summary>
        private readonly Lazy<Menu> menu = new Lazy<Menu>(() => new Menu());

        private MainMenuControl mainMenuControl;

        private CLabelSecondaryImageButton splitButton;
        private NTransformContent splitTransformContent;
        private CLabelSecondaryImageButton dockButton;
        private NTransformContent dockTransformContent;

        /// <summary>
        /// The base name reads SelectedItem.View, so the page must already have a selected item
        /// with a view before it is undocked.
        /// </summary>
        public UndockMainTabPageView(MainTabPageViewModel tabPageViewModel, MainTabPageHeaderControl headerControl,
            MainTabPageContentControl contentControl) : base($"Undocked-{tabPageViewModel.SelectedItem.View.AnalyticsViewName}")
        {
            // Widgets are built first because the bindings and commands set up below attach to
            // them.
            InitializeComponents();

            NativeWindowViewModel = tabPageViewModel.WindowModel;
            viewModel = new UndockMainTabPageViewModel();
            this.tabPageViewModel = tabPageViewModel;
            this.headerControl = headerControl;
            this.contentControl = contentControl;

            Title = tabPageViewModel.Title;

            InitializeBindings();
            InitializeCommands();
        }

        public override void Created()
        {
            base.Created();

            // The header and content widgets still sit in their previous parents, so each one is
            // detached before being placed in this window.
            headerControl.GetWidget().RemoveFromParent();

            NativeWindowViewModel.TitleBar.TitleContainer = headerControl.GetWidget();

            contentControl.GetWidget().RemoveFromParent();

            mainPanel.Add(contentControl);

            // Every menu pick goes through Menu_Click, which loads the picked entry and may then
            // collapse the menu.
            menu.Value.Click += Menu_Click;

            NativeWindowViewModel.TitleBar.FarWidgets.Add(dockTransformContent);
            NativeWindowViewModel.TitleBar.FarWidgets.Add(splitTransformContent);

            UpdateMenuState();

            UpdateMenuOpenState();
        }

        private void UpdateMenuOpenState()
        {
            // The menu opens automatically only when its state was never recorded (null) and the
            // selected item shows the default menu, and that choice is stored on the shared model.
            // Otherwise the stored value wins, with null read as closed; for example, a stored
            // true reopens the menu and marks it manual so a later pick does not close it.
            if (!tabPageViewModel.MenuOpened.HasValue && tabPageViewModel.SelectedItem.MenuItem == menu.Value.DefaultMenu)
            {
                viewModel.MenuOpened = true;
                tabPageViewModel.MenuOpened = true;
            }
            else
            {
                viewModel.MenuOpened = tabPageViewModel.MenuOpened ?? false;

                if (viewModel.MenuOpened)
                {
                    viewModel.MenuOpenedManually = true;
                }
            }
        }

        public override void Pause()
        {
            base.Pause();

            // Forwards the call to the top view of each item's navigation; an item without a view
            // is skipped.
            tabPageViewModel.FirstItem.View?.Navigation.PeekView().Pause();
            tabPageViewModel.SecondItem.View?.Navigation.PeekView().Pause();
        }

        public override void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);

            tabPageViewModel.FirstItem.View?.Navigation.PeekView().Resume(windowResult, data);
            tabPageViewModel.SecondItem.View?.Navigation.PeekView().Resume(windowResult, data);
        }

        protected override NWidget GetContentWidget()
        {
            return mainPanel;
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            // When the dock button closed the window, Docked is true and both items are left
            // intact; otherwise both are cleared.
            if (!tabPageViewModel.Docked)
            {
                tabPageViewModel.FirstItem.Clear();
                tabPageViewModel.SecondItem.Clear();
            }
        }

        private void InitializeBindings()
        {
            // MenuOpened both shows or hides the menu and turns the chevron, giving 180 degrees
            // when open and 0 when closed.
            this.Binding(viewModel, vm => vm.MenuOpened)
                .On(mainMenuControl.GetWidget(), w => w.Visibility)
                .OneWay()
                .Converter(new BooleanToENVisibilityConverter());

            this.Binding(viewModel, vm => vm.MenuOpened)
                .On(collapseIconTransformContent, w => w.Angle)
                .OneWay()
                .Converter(new BooleanToAngleConverter());

            // The split icon's rotation follows the shared model's SplitDirection through its own
            // converter.
            this.Binding(tabPageViewModel, vm => vm.SplitDirection)
                .On(splitTransformContent, w => w.Angle)
                .OneWay()
                .Converter(new SplitOrientationToAngleConverter());
        }

        private void InitializeCommands()
        {
            // A manual toggle sets MenuOpenedManually to match, so Menu_Click leaves a menu the
            // user opened alone; the result is then copied to the shared model.
            this.Command(() =>
                {
                    if (viewModel.MenuOpened)
                    {
                        viewModel.MenuOpenedManually = false;
                        viewModel.MenuOpened = false;
                    }
                    else
                    {
                        viewModel.MenuOpenedManually = true;
                        viewModel.MenuOpened = true;
                    }

                    tabPageViewModel.MenuOpened = viewModel.MenuOpened;
                }).ClickOn(collapseButton);

            this.Command(() =>
            {
                // Docked is set before Close so that disposal, which reads it, keeps both items.
                tabPageViewModel.MenuOpened = false;
                tabPageViewModel.Docked = true;   

                NativeWindowViewModel.Close();                               
            }).ClickOn(dockButton);

            this.Command(() =>
            {
                // After the switch, the first item with no menu entry is selected and given the
                // default menu with the menu opened; if both items already have entries, the
                // selection does not change.
                tabPageViewModel.SwitchSplitOrientation();

                this.SelectTheRightTabPageItemAfterASplit();
            }).ClickOn(splitButton);
        }

        private void SelectTheRightTabPageItemAfterASplit()
        {
            if (tabPageViewModel.FirstItem.MenuItem == null)
            {
                viewModel.MenuOpened = true;
                tabPageViewModel.SelectedItem = tabPageViewModel.FirstItem;
                UpdateTabPage(menu.Value.DefaultMenu);
            }
            else if (tabPageViewModel.SecondItem.MenuItem == null)
            {
                viewModel.MenuOpened = true;
                tabPageViewModel.SelectedItem = tabPageViewModel.SecondItem;
                UpdateTabPage(menu.Value.DefaultMenu);
            }
        }

        public void UpdateTabPage(MenuItem menuItem)
        {
            // CanDestroy actually calls Destroy on the current view. A view that sets Cancel stays
            // in place, and only the menu highlights are refreshed so they still mark the entries
            // that were kept.
            if (CanDestroy(tabPageViewModel.SelectedItem))
            {
                tabPageViewModel.SelectedItem.Clear();
                tabPageViewModel.SelectedItem.MenuItem = menuItem;
                // The new view is produced by the menu item itself, and the window title is
                // refreshed afterwards from the shared model.
                tabPageViewModel.SelectedItem.View = menuItem.View();

                ApplicationContext.Current.MainTab.SetCopyNumber(tabPageViewModel, true);

                UpdateMenuState();

                NativeWindowViewModel.TitleBar.Title = tabPageViewModel.Title;

            }
            else
            {
                UpdateMenuState();
            }
        }

        public void UpdateMenuState()
        {
            // Clears all highlights, then marks the entries of both items, so the menu reflects
            // both items whichever one is selected.
            menu.Value.ClearMenuItemStates();
            menu.Value.SetActive(tabPageViewModel.FirstItem.MenuItem, false);
            menu.Value.SetActive(tabPageViewModel.SecondItem.MenuItem, false);
        }

        public IView GetActiveView()
        {
            return tabPageViewModel.SelectedItem.CurrentView;
        }

        private bool CanDestroy(MainTabPageItemViewModel item)
        {
            var result = new ViewDestroyOptions();
            this.Destroy(result, item);

            // The options start uncancelled, and the view may set Cancel during Destroy; an item
            // with no current view can always be replaced.
            return !result.Cancel;
        }

        private void Destroy(ViewDestroyOptions options, MainTabPageItemViewModel item)
        {
            item.CurrentView?.Destroy(options);
        }

        private void Menu_Click(object sender, MenuItem e)
        {
            UpdateTabPage(e);
            // A menu that opened automatically closes after a pick, while one opened by the user
            // stays open.
            if (!viewModel.MenuOpenedManually)
            {
                viewModel.MenuOpened = false;
            }
        }

        private void InitializeComponents()
        {
            // FillMode Last lets the final child take the leftover height; that child is the
            // content control added in Created, after the collapse strip and the menu.
            mainPanel = new NStackPanel() {Direction = ENHVDirection.TopToBottom, FillMode = ENStackFillMode.Last, UserClass = "UndockedTabContainer"};

            collapsePanel = new NStackPanel() { Direction = ENHVDirection.LeftToRight, FillMode = ENStackFillMode.Last, BackgroundFill = new NColorFill(ThemeColors.LightestGrey), BorderThickness = new NMargins(0,0,0,1) };

            mainPanel.Add(collapsePanel);

            collapseIcon = new CLabelImageButton(Resources.CResources.Image_Various_chevron_down_normal_png) { NormalImageAlpha30 = Resources.CResources.Image_Various_chevron_down_normal_png };
            // The chevron is wrapped in a transform so that the MenuOpened binding can rotate it.
            collapseIconTransformContent = new NTransformContent(collapseIcon);

            collapseButton = new NButton(collapseIconTransformContent) { BackgroundFill = new NColorFill(ThemeColors.LighterGrey), Border = null, HorizontalPlacement = ENHorizontalPlacement.Center, PreferredSize = new NSize(68, 19) };

            collapsePanel.Add(collapseButton);

            mainMenuControl = this.CreateControl(() => new MainMenuControl(menu.Value, false));

            mainPanel.Add(mainMenuControl);

            mainMenuControl.GetWidget().Border = NBorder.CreateFilledBorder(NColor.White);
            mainMenuControl.GetWidget().BorderThickness = new NMargins(0, 0, 0, 3);

            splitButton = new CLabelSecondaryImageButton(Resources.CResources.Image_Various_split_normal_png)
            {
                InverseImage = Resources.CResources.Image_Various_split_inverse_png, UserClass = "NativeWindow.LabelButton",
                InverseImageAlpha30 = Resources.CResources.Image_Various_split_inverse_30_png
            };
            splitTransformContent = new NTransformContent(splitButton){ UserClass = "NativeWindow.SplitButtonHolder" };

            dockButton = new CLabelSecondaryImageButton(Resources.CResources.Image_Various_new_window_normal_png)
            {
                InverseImage = Resources.CResources.Image_Various_new_window_inverse_png,
                UserClass = "NativeWindow.LabelButton",
                InverseImageAlpha30 = Resources.CResources.Image_Various_new_window_inverse_30_png
            };

            // Unlike the split icon, this icon's rotation is fixed at half a turn and has no
            // binding.
            dockTransformContent = new NTransformContent(dockButton) {Angle = new NAngle(180)};
        }

        /// <summary>
        /// Turns a bool into an NAngle for the chevron binding.
        /// </summary>
        private class BooleanToAngleConverter : TypeConverter
        {
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                // Accepts only a bool or nullable bool property converting to NAngle, and refuses
                // a null context.
                if (context != null &&
                    (context.PropertyDescriptor?.PropertyType == typeof(bool) ||
                     context.PropertyDescriptor?.PropertyType == typeof(bool?)) &&
                    destinationType == typeof(NAngle))
                {
                    return true;
                }

                return false;
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value,
                Type destinationType)
            {                
                // True gives 180 degrees, while false or null gives 0.
                return new NAngle((bool?) value ?? false ? 180 : 0);
            }
        }
    }

    /// <summary>
    /// Holds the window's menu state; the bindings and commands above read and write it through
    /// GetProperty and SetProperty.
    /// </summary>
    public class UndockMainTabPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Becomes true only when the user opens the menu with the collapse button or it is
        /// restored open from the shared model; Menu_Click keeps the menu open only in that case.
        /// </summary>
        public bool MenuOpenedManually
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool MenuOpened
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }
    }
}
