/*
 * Builds a horizontal menu bar from one menu model and moves its items between the bar and an
 * overflow list as the bar's width changes. Each menu item gets two buttons: one shown in the bar
 * body, and one in a hidden panel that opens as a popup from a "more" button. Each button's
 * visibility, style and click command are bound to its MenuItem. On layout, the total width of the
 * visible body buttons is compared with the menu width, and models are flipped to hide items or
 * bring them back. The "more" button appears only while the hidden panel has visible entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nevron.Nov.DataStructures;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Main
{
    public class MainMenuControl : ControlBase
    {
        private readonly Menu menu;
        private readonly MainMenuViewModel viewModel = new MainMenuViewModel();
        private readonly bool isMainMenu;

        /// <summary>
        /// Expanded (bar) buttons from every CreateMenuItem call, cardholders included; only
        /// GetTestableContainer reads this field.
        /// </summary>
        private readonly IList<NWidget> menuItems = new List<NWidget>();
        /// <summary>
        /// Collapsed copies in the order the hidden panel shows them; filled by CreateMenuItem
        /// before the section is built.
        /// </summary>
        private readonly IList<NWidget> hiddenMenuItems = new List<NWidget>();
        private EventHandler<MenuItem> menuItemClick;
        private NStackPanel mainMenu;
        private NDockPanel menuSection;

        private NWidget cardholdersButton;

        /// <summary>
        /// One popup instance, reused on every "more" click; its content is swapped to the hidden
        /// panel each time.
        /// </summary>
        private NPopupWindow popupMenu;
        /// <summary>
        /// Menu bounds at the last responsiveness pass, compared against the current width to skip
        /// passes for tiny changes.
        /// </summary>
        private NRectangle lastMenuBoundRectangle;
        /// <summary>
        /// Stays false until the first layout pass that reaches the width check, so
        /// HandlingMenuResponsiveness called before that does nothing; the shown code never resets
        /// it.
        /// </summary>
        private bool canResizeMenu;

        /// <summary>
        /// Main-menu mode uses the application's current menu model and routes clicks to
        /// MenuItemClicked.
        /// </summary>
        public MainMenuControl() : this(ApplicationContext.Current.Menu, true)
        {
        }

        public MainMenuControl(Menu menu, bool isMainMenu = false)
        {
            this.isMainMenu = isMainMenu;
            this.menu = menu;

            // InitializeComponent must run first: the bindings walk the section, body and
            // cardholders button it builds.
            InitializeComponent();
            InitializeBindings();
        }

        public override NWidget GetWidget()
        {
            return mainMenu;
        }

        private void InitializeBindings()
        {
            // The section's first child is the body panel; the cardholders button is not in it
            // yet, so this loop covers only the other bar buttons.
            var buttonMenus = menuSection.GetFirstChild().GetChildren(new NFilter<NNode>(b => b is NButton));
            for (var i = 0; i < buttonMenus.Count; i++)
            {
                var menuButton = (NButton)buttonMenus[i];
                if (menuButton.Tag != null)
                {
                    this.Binding<MenuItem, bool>((MenuItem)menuButton.Tag, m => m.Visible)
                        .On(menuButton, w => w.Visibility)
                        .Converter(new Converters.BooleanToENVisibilityConverter())
                        .OneWay(true);
                }
                this.Binding<MenuItem, MenuItemState>((MenuItem)menuButton.Tag, m => m.State)
                    .On(menuButton, w => w.UserClass)
                    .Converter(new Converters.MenuItemStateToUserClassConverter())
                    .OneWay(true);

                if (isMainMenu)
                {
                    // menuButton is declared inside the loop body, so each command lambda captures
                    // its own button and its own MenuItem.
                    this.Command(viewModel, b => () => b.MenuItemClicked(m => (MenuItem)menuButton.Tag)).ClickOn(menuButton);
                }
                else
                {
                    this.Command(viewModel, b => () => b.MenuItemClicked2(menu, m => (MenuItem)menuButton.Tag)).ClickOn(menuButton);
                }
            }

            // The cardholders button is bound separately because it is inserted into the body only
            // after the loop above.
            this.Binding<MenuItem, MenuItemState>(menu.OperationCardholdersMenu, m => m.State)
                .On(cardholdersButton, w => w.UserClass)
                .Converter(new Converters.MenuItemStateToUserClassConverter())
                .OneWay(true);

            this.Binding<MenuItem, bool>(menu.OperationCardholdersMenu, m => m.Visible)
                .On(cardholdersButton, w => w.Visibility)
                .Converter(new Converters.BooleanToENVisibilityConverter())
                .OneWay(true);
            if (isMainMenu)
            {
                this.Command(viewModel, b => () => b.MenuItemClicked(m => m.OperationCardholdersMenu)).ClickOn((NButton)cardholdersButton);
            }
            else
            {
                this.Command(viewModel, b => () => b.MenuItemClicked2(menu, m => menu.OperationCardholdersMenu)).ClickOn((NButton)cardholdersButton);
            }

            // Inserting after binding keeps it out of the loop, which would otherwise bind it a
            // second time.
            menuSection.GetFirstChild().InsertChild(0, cardholdersButton);

            // Hidden-panel copies bind to HiddenMenuItemVisible rather than Visible, so the two
            // buttons of one item follow separate flags.
            foreach (var item in hiddenMenuItems)
            {
                var button = (NButton)item;
                if (button.Tag != null)
                {
                    this.Binding<MenuItem, bool>((MenuItem)button.Tag, m => m.HiddenMenuItemVisible)
                        .On(button, w => w.Visibility)
                        .Converter(new Converters.BooleanToENVisibilityConverter())
                        .OneWay(true);
                }
                this.Binding<MenuItem, MenuItemState>((MenuItem)button.Tag, m => m.State)
                    .On(button, w => w.UserClass)
                    .Converter(new Converters.MenuItemStateToUserClassConverter())
                    .OneWay(true);

                if (isMainMenu)
                {
                    this.Command(viewModel, b => () => b.MenuItemClicked(m => (MenuItem)button.Tag)).ClickOn(button);
                }
                else
                {
                    this.Command(viewModel, b => () => b.MenuItemClicked2(menu, m => (MenuItem)button.Tag)).ClickOn(button);
                }
            }


        }
        /// <summary>
        /// The local menuItems list shadows the field and holds only the fourteen bar buttons
        /// passed to the body. The call order fixes the hidden-panel order. Cardholders is created
        /// last with index 0, so its collapsed copy comes first in the hidden list.
        /// </summary>
        private void InitializeComponent()
        {
            popupMenu = new NPopupWindow();
            mainMenu = new NStackPanel()
            {
                FillMode = ENStackFillMode.Proportional
            };
            mainMenu.UserClass = "Menu";
            mainMenu.Direction = ENHVDirection.RightToLeft;

            var menuItems = new List<NWidget>();
            menuItems.AddRange(new[]
            {
                CreateMenuItem(menu.OperationEventMenu, "event"),
                CreateMenuItem(menu.OperationVideoMenu, "video"), 
                CreateMenuItem(menu.OperationMapMenu, "map"),
                CreateMenuItem(menu.OperationDevicesMenu, "devices"),
                CreateMenuItem(menu.OperationIntrusionsMenu, "intrusion"),
                CreateMenuItem(menu.OperationReportMenu, "report"),
                CreateMenuItem(menu.OperationActionSchedulerMenu, "actionScheduler"),
                CreateMenuItem(menu.ConfigurationAccessLevelMenu, "accessLevel"),
                CreateMenuItem(menu.ConfigurationScheduleMenu, "schedule"),
                CreateMenuItem(menu.ConfigurationHolidayMenu, "holiday"),
                CreateMenuItem(menu.ConfigurationOperatorMenu, "operator"),
                CreateMenuItem(menu.ConfigurationTenantListMenu, "tenants"),
                CreateMenuItem(menu.ConfigurationSiteInfoMenu, "siteInfo"),
                CreateMenuItem(menu.HardwareSetupMenu, "hardwareSetup")
            });
            // Operation section
            cardholdersButton = CreateMenuItem(menu.OperationCardholdersMenu, "cardholder", 0);
            menuSection = CreateMenuSection(
                SR.OperationCap,
                menuItems.ToArray(),
                hiddenMenuItems.ToArray()
            );

            // Build the menu
            mainMenu.Add(menuSection);

            AttachToLayoutUpdate = true;
        }

        /// <summary>
        /// Works only when the width changed by more than 2 units. For example, with a last width
        /// of 1000, a new width of 1001.5 is ignored, while 997 triggers a pass.
        /// </summary>
        protected override void OnLayoutUpdated()
        {
            base.OnLayoutUpdated();
            if (!(Math.Abs(lastMenuBoundRectangle.Width - mainMenu.Bounds.Width) > 2)) return;

            canResizeMenu = true;
            HandlingMenuResponsiveness();

            lastMenuBoundRectangle = mainMenu.Bounds;
        }

        /// <summary>
        /// Handling menu item responsiveness
        /// Move Menu Item to hidden menu and vice-versa
        /// </summary>
        public void HandlingMenuResponsiveness()
        {
            if (!canResizeMenu)
            {
                return;
            }

            // Section children are fixed by CreateMenuSection as body, more button, hidden panel;
            // the indexes below rely on that order.
            var section = menuSection.GetFirstChild();
            var moreButton = (NButton)menuSection.GetChildAt(1); // more button widget

            // If the filter yields nothing, the sum is just the more button's width.
            var visibleMenuChildren = section.GetChildren(new VisibilityFilter(ENVisibility.Visible))?.Cast<NWidget>().ToArray();
            double neededWidth = 0;
            visibleMenuChildren?.ForEach(b => neededWidth += b.DesiredWidth);
            neededWidth += moreButton.DesiredWidth;
            double menuWidth = mainMenu.Width;
            // Shrink: hide the last visible bar item until the sum drops below the menu width. For
            // example, 860 needed against 700 with 80-wide items and a hidden 40-wide more button
            // gives 860-80+40=820, then 740, then 660, and stops.
            if (neededWidth >= menuWidth)
            {
                while (neededWidth >= menuWidth)
                {
                    var miToMove = GetItemToMove(true);
                    if (miToMove == null)
                    {
                        break;
                    }

                    var hiddenMenu = (NStackPanel)menuSection.GetLastChild();
                    var mItem = miToMove.Tag as MenuItem;
                    if (mItem != null)
                    {
                        // Hiding goes through the model; the OneWay Visible binding then collapses
                        // the bar button.
                        mItem.Visible = false;
                        menuSection.Width = menuSection.Width - miToMove.DesiredWidth;
                        neededWidth -= miToMove.DesiredWidth;

                        // The more button's MinWidth is added only once, when it first becomes
                        // visible.
                        if (moreButton.Visibility == ENVisibility.Hidden)
                        {
                            moreButton.Visibility = ENVisibility.Visible;
                            menuSection.Width = menuSection.Width + moreButton.MinWidth;
                            neededWidth += moreButton.MinWidth;
                        }
                    }
                }

                return;
            }

            // Grow: bring back the first visible hidden entry while it still fits.
            while (neededWidth <= menuWidth)
            {
                var miToMove = GetItemToMove(false);
                // Stops before an entry would overshoot. For example, with 620 needed, a 700 width
                // and a 90-wide entry, 710 is over 700, so the loop breaks.
                if (miToMove == null || miToMove.DesiredWidth + neededWidth > menuWidth)
                {
                    break;
                }

                var hiddenMenu = (NStackPanel)menuSection.GetLastChild();
                var mItem = miToMove.Tag as MenuItem;
                if (mItem != null)
                {
                    mItem.HiddenMenuItemVisible = false;
                    menuSection.Width = menuSection.Width + miToMove.DesiredWidth;
                    neededWidth += miToMove.DesiredWidth;

                    // When no hidden entry stays visible, the more button is hidden and its width
                    // is taken back out of the sum.
                    if (hiddenMenu.GetFirstChild(new VisibilityFilter(ENVisibility.Visible)) == null)
                    {
                        moreButton.Visibility = ENVisibility.Hidden;
                        menuSection.Width = menuSection.Width - moreButton.Width;
                        neededWidth -= moreButton.Width;
                    }
                }
            }
        }
        /// <summary>
        /// true returns the last visible button in the bar body; false returns the first visible
        /// entry of the hidden panel, or null when the panel has no children.
        /// </summary>
        private NWidget GetItemToMove(bool toHiddenMenu)
        {
            if (toHiddenMenu)
            {
                return (NButton)menuSection.GetFirstChild().GetLastChild(new VisibilityFilter(ENVisibility.Visible));
            }

            // While open, the hidden panel sits in the popup rather than as the section's last
            // child, so the popup is closed before the panel is looked up.
            if (popupMenu.IsOpened)
            {
                popupMenu.Close();
            }

            var hiddenMenu = (NStackPanel)menuSection.GetLastChild();
            var hiddenPopMenu = new List<NStackPanel>();
            int activeIndex = 0;
            if (hiddenMenu.GetChildrenCount() > 0)
            {
                hiddenMenu.GetChildrenCount();
                activeIndex = 0;
                hiddenPopMenu.Add(hiddenMenu);
            }

            if (hiddenPopMenu.Count > 0)
            {
                // First hidden item can be bring back
                var menuSection = hiddenPopMenu[activeIndex];
                if (menuSection != null)
                {
                    // The panel's parent is the section, so this reads the panel again from the
                    // section and takes its first visible entry.
                    return (NButton)((NStackPanel)menuSection.ParentNode.GetLastChild()).GetFirstChild(new VisibilityFilter(ENVisibility.Visible));
                }
            }

            return null;
        }

        private NDockPanel CreateMenuSection(string title = null, NWidget[] menuItems = null,
            NWidget[] hiddenMenuItems = null)
        {
            // A section without a title gets the home-section style class; a titled one gets an
            // empty class.
            var menuSection = new NDockPanel()
            {
                UserClass = string.IsNullOrEmpty(title) ? "Menu.HomeSection" : string.Empty,
            };

            // Section caption
            var caption = new CStackPanel();
            {
                var label = new CH1Label(title);
                label.TextFill = new NColorFill(ThemeColors.DarkenedGrey);

                caption.Add(label);
            }
            NDockLayout.SetDockArea(caption, ENDockArea.Left);

            // Section body
            var hiddenMenuItemSection = new NStackPanel();
            hiddenMenuItemSection.UniformWidths = ENUniformSize.Width;
            hiddenMenuItemSection.Direction = ENHVDirection.LeftToRight;
            hiddenMenuItemSection.Visibility = ENVisibility.Hidden;
            // The Tag holds a way back to the owning section, because the panel is detached into
            // the popup and its parent changes.
            hiddenMenuItemSection.Tag = new Func<NWidget>(() => menuSection);
            hiddenMenuItemSection.UserClass = "Menu";

            var body = new NStackPanel();
            body.Direction = ENHVDirection.RightToLeft;

            foreach (var menuItem in menuItems)
            {
                body.Add(menuItem);
            }

            foreach (var menuItem in hiddenMenuItems)
            {
                hiddenMenuItemSection.Add(menuItem);
            }

            NDockLayout.SetDockArea(body, ENDockArea.Center);

            // Section
            menuSection.Add(body);
            // Children are added as body, more button, hidden panel; GetChildAt(1) and
            // GetLastChild elsewhere depend on this order.
            menuSection.Add(CreateMoreButton());
            menuSection.Add(hiddenMenuItemSection);

            return menuSection;
        }

        private NWidget CreateMoreButton()
        {
            var button = new NButton();
            button.UserClass = "Menu.MoreButton";
            var content = new NStackPanel();
            content.Direction = ENHVDirection.LeftToRight;
            content.FillMode = ENStackFillMode.Equal;

            content.Add(new NLabel(SR.More));
            content.Add(new NSymbolBox());
            button.Content = content;
            // Starts hidden; HandlingMenuResponsiveness shows it once items overflow.
            button.Visibility = ENVisibility.Hidden;
            NDockLayout.SetDockArea(button, ENDockArea.Right);
            // MouseUp is handled by MoreButton_Click, which opens the hidden panel as a popup.
            button.MouseUp += MoreButton_Click;
            return button;
        }

        private void MoreButton_Click(NEventArgs arg)
        {
            // When the panel is already in the popup, the section's last child is this button
            // rather than a stack panel, so the click does nothing.
            if (arg.CurrentTargetNode.ParentNode.GetLastChild() is NStackPanel)
            {
                // Pop-up hidden menu when click on more button
                var hiddenMenu = (NStackPanel)arg.CurrentTargetNode.ParentNode.GetLastChild();
                var section = (NDockPanel)((Func<NWidget>)hiddenMenu.Tag)();

                hiddenMenu.RemoveFromParent();
                hiddenMenu.Visibility = ENVisibility.Visible;

                // Places the popup at the section's screen position, shifted right by the section
                // width less the cardholders button width, and down by the section height.
                section.TryLocalToScreen(section.ParentToLocal(section.Location),
                    out NPoint location);
                location.Translate(section.Bounds.Width - cardholdersButton.Width, section.Bounds.Height);

                popupMenu.RemoveFromParent();
                popupMenu.Content = null;
                double width = 0;
                // All entries get the widest entry's desired width as MinWidth, so the popup list
                // is uniform. For example, widths 60, 95 and 80 all become 95.
                for (var i = 0; i < hiddenMenu.GetChildrenCount(); i++)
                {
                    double itemWidth = ((NWidget)hiddenMenu.GetChildAt(i)).DesiredWidth;
                    width = width < itemWidth ? itemWidth : width;
                }

                for (var i = 0; i < hiddenMenu.GetChildrenCount(); i++)
                {
                    ((NWidget)hiddenMenu.GetChildAt(i)).MinWidth = width;
                }

                popupMenu.Content = hiddenMenu;

                NPopupWindow.OpenInContext(popupMenu, arg.CurrentTargetNode, location);

                popupMenu.Closed += args =>
                {
                    CloseHiddenMenu(hiddenMenu, section);
                };
            }
        }

        /// <summary>
        /// Restores the panel as the section's last, hidden child and clears the MinWidth set for
        /// the popup, so the width sums use natural sizes again.
        /// </summary>
        private void CloseHiddenMenu(NStackPanel hiddenMenu, NDockPanel section)
        {
            hiddenMenu.RemoveFromParent();
            hiddenMenu.Visibility = ENVisibility.Hidden;

            section.Add(hiddenMenu);

            for (var i = 0; i < hiddenMenu.GetChildrenCount(); i++)
            {
                ((NWidget)hiddenMenu.GetChildAt(i)).ClearValue(NBoxElement.MinWidthProperty);
            }
        }

        /// <summary>
        /// Builds two buttons for one model: the bar button is returned and recorded, and the
        /// collapsed copy goes into hiddenMenuItems. A negative index appends the copy; an index of
        /// zero or more inserts it at that position.
        /// </summary>
        private NWidget CreateMenuItem(MenuItem menuItemModel, string userId, int hiddenMenuIndex = -1)
        {
            NButton BuildButton()
            {

                var icon = new NSingleVisiblePanel();
                // The icon is deep-cloned for each button, so the two buttons never share one icon
                // node.
                icon.Add(menuItemModel.Icon.DeepClone() as NWidget);
                var title = new NLabel(menuItemModel.Title);
                title.UserClass = "Menu.MenuItemTitle";
                var content = new NPairBox(icon, title, ENPairBoxRelation.Box1AboveBox2, false);

                var button = new NButton(content)
                {
                    Tag = menuItemModel,
                    UserId = userId
                };

                return button;
            }

            var expendedMenuItem = BuildButton();
            var collapsedMenuItem = BuildButton();
            menuItems.Add(expendedMenuItem);
            if (hiddenMenuIndex >= 0)
            {
                hiddenMenuItems.Insert(hiddenMenuIndex, collapsedMenuItem);
            }
            else
            {
                hiddenMenuItems.Add(collapsedMenuItem);
            }

            return expendedMenuItem;
        }

        /// <summary>
        /// Exposes the bar buttons, cardholders included, but not the hidden copies.
        /// </summary>
        public override TestableContainer GetTestableContainer()
        {
            var b = base.GetTestableContainer();
            menuItems.ForEach(b.Widgets.Add);
            return b;
        }
    }
}
