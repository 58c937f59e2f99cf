/*
 * Builds a popup context menu from a tree of item models and reports what the user picks. Setting
 * MenuItems rebuilds one menu widget and a Guid-keyed dictionary of every item model. It creates
 * plain or checkable menu items whose text, icon, enabled state, visibility and checked state are
 * bound to the models. DisplayContextMenu wraps the menu in a new panel, with optional scrolling
 * and a Filter/Clear footer, and opens it in a new popup window at a screen point. A click on a
 * leaf item finds its model through the item's Tag, raises Click, may raise FilterClick with the
 * checked models, and closes the popup unless ContextMenuPersistent is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls.ContextMenu
{
    /// <summary>
    /// Items must be assigned through MenuItems before the menu is shown, because display only
    /// rearranges the widget that the rebuild filled; GetWidget returns that same menu widget.
    /// </summary>
    public class ContextMenuControl : ControlBase
    {
        // Width of the popup context menu
        private const double ContextMenuWidth = 220;

        // Height of the popup context menu
        private const double ContextMenuWHeight = 440;

        /// <summary>
        /// Created once in the constructor and kept for the life of the control; each rebuild
        /// replaces only its Items, and each display moves it into a new container.
        /// </summary>
        private NMenu contextMenu;
        /// <summary>
        /// Null until the first DisplayContextMenu call, then replaced by a new window on every
        /// display.
        /// </summary>
        private NPopupWindow popupWindow;
        /// <summary>
        /// Estimated content height: 33.83 for each non-separator item in the top-level list plus 4
        /// for each visible separator at any depth. For example, 12 items and 2 separators give
        /// 413.96, under the 440 limit; 14 items give 473.62, which counts as overflowing.
        /// </summary>
        private double scrollContentHeight;
        private NStackPanel contextMenuPanel;
        /// <summary>
        /// Holds every non-separator model at every nesting depth, keyed by its Id; separators are
        /// never added.
        /// </summary>
        private IDictionary<Guid, ContextMenuItemModelBase> menuItemsList = new Dictionary<Guid, ContextMenuItemModelBase>();
        private NScrollContent scrollContent;
        public enum ContextMenuPositionEnum
        {
            None,
            Left,
            Right
        }
        public event EventHandler<ContextMenuEventArgs> Click;

        public event EventHandler ClearClick;

        public event EventHandler ContextMenuClosed;

        public event EventHandler<ContextMenuFilterEventArgs> FilterClick;

        public NPopupWindow PopupWindow
        {
            get { return popupWindow; }
        }

        /// <summary>
        /// When true, clicking an item or the Clear or Filter button leaves the popup open.
        /// </summary>
        public bool ContextMenuPersistent { get; set; }

        public bool ShowFilterButtonPanel { get; set; }

        public bool EnableScroll { get; set; }

        /// <summary>
        /// When true, each leaf click also runs the filter path, so FilterClick fires with the
        /// current checked items.
        /// </summary>
        public bool FilterOnMenuItemClicked { get; set; }

        /// <summary>
        /// The getter returns the flattened dictionary values, so child items appear alongside
        /// top-level ones; the setter clears and rebuilds the whole menu.
        /// </summary>
        public IEnumerable<ContextMenuItemModelBase> MenuItems
        {
            get { return MenuItemsList.Values; }
            set { CreateMenuItemRecursive(null, value); }
        }

        public IDictionary<Guid, ContextMenuItemModelBase> MenuItemsList
        {
            get { return menuItemsList; }
            set { menuItemsList = value; }
        }

        public ContextMenuControl()
        {
            InitializeComponents();
        }

        /// <summary>
        /// The flags are set after the items, which is fine because the flags are only read when
        /// the menu is displayed.
        /// </summary>
        public ContextMenuControl(IEnumerable<ContextMenuItemModelBase> menuItems, bool showButtons = false,
            bool enableScroll = true)
            : this()
        {
            MenuItems = menuItems;
            ShowFilterButtonPanel = showButtons;
            EnableScroll = enableScroll;
        }

        public override NWidget GetWidget()
        {
            return contextMenu;
        }

        /// <summary>
        /// Converts the target's location to screen coordinates and offsets the point for Left or
        /// Right before opening; None opens at the raw converted point.
        /// </summary>
        public void ShowContextMenuOnObject(NWidget targetObject,
            ContextMenuPositionEnum position = ContextMenuPositionEnum.None)
        {
            targetObject.TryLocalToScreen(targetObject.Location, out var targetPos);
            switch (position)
            {
                case ContextMenuPositionEnum.Left:
                    // Left keeps the X coordinate and drops the menu just below the target.
                    targetPos.Translate(0, targetObject.Bounds.Height );
                    break;

                case ContextMenuPositionEnum.Right:
                    // Zero when no scroll content exists yet or its vertical bar is hidden.
                    var vScrollBarWidth = scrollContent?.VScrollBar.Visibility == ENVisibility.Visible
                        ? scrollContent?.VScrollBar.DefaultWidth ?? 0
                        : 0;
                    // Shifts the menu left so it ends near the target. With X 300, width 100 and a
                    // hidden bar, the offset is -(220 + 200 + 0 + 2) = -422, and the point moves
                    // down by the target height.
                    targetPos.Translate(
                        -1 * (ContextMenuWidth + (targetObject.Bounds.X - targetObject.Bounds.Width) +
                              vScrollBarWidth + 2),
                        targetObject.Bounds.Height);
                    break;

                default:
                    break;
            }

            // The position is passed on so the popup's X and Y are pinned after it opens.
            DisplayContextMenu(targetObject, targetPos, position);
        }

        /// <summary>
        /// Ignores every button except the right one; Cancel is set on the event before the menu is
        /// shown at the mouse position.
        /// </summary>
        public void ShowContextMenuOnRightClick(NMouseButtonEventArgs args)
        {
            if (args.Button != ENMouseButtons.Right)
            {
                return;
            }

            args.Cancel = true;
            DisplayContextMenu(args);
        }

        /// <summary>
        /// Same as the other overload, but the popup opens in the context of the given widget
        /// instead of the node that received the event.
        /// </summary>
        public void ShowContextMenuOnRightClick(NMouseButtonEventArgs args, NWidget targetObject)
        {
            if (args.Button != ENMouseButtons.Right)
                return;

            args.Cancel = true;
            DisplayContextMenu(targetObject, args.ScreenPosition);
        }

        #region Menu event handlers

        /// <summary>
        /// A null parent means a root rebuild: the dictionary, menu items and height estimate are
        /// reset first, and the nested calls then add children under their parent item.
        /// </summary>
        private void CreateMenuItemRecursive(NMenuItem menuItem, IEnumerable<ContextMenuItemModelBase> menuItems)
        {
            if (menuItem == null)
            {
                MenuItemsList = new Dictionary<Guid, ContextMenuItemModelBase>();
                contextMenu.Items = new NMenuItemCollection();
                scrollContentHeight = 0;

                if (menuItems != null)
                    scrollContentHeight = 33.83 * menuItems.Where(m => m.GetType() != typeof(ContextMenuSeperatorModel)).ToList().Count();
            }

            foreach (var menuItemModel in menuItems ?? Enumerable.Empty<ContextMenuItemModelBase>())
            {
                // Visible separators add a menu separator and 4 to the height; hidden ones add
                // nothing.
                if (menuItemModel is ContextMenuSeperatorModel sepratorModel)
                {
                    if (sepratorModel.Visibility == ENVisibility.Visible)
                    {
                        contextMenu.Items.Add(new NMenuSeparator());

                        scrollContentHeight = scrollContentHeight + 4;
                    }
                        
                    // Separators get no Id entry and no bindings.
                    continue;
                }

                // Every non-separator model must be a ContextMenuItemModel, otherwise this cast
                // throws.
                var item = (ContextMenuItemModel)menuItemModel;
                var menuItemNView = CreateMenuItem(item);
                // One-way bindings, so changes to the model's Enabled and Visibility update the
                // widget but not the other way round.
                this.Binding(item, (ContextMenuItemModel i) => i.Enabled).On(menuItemNView, (NMenuItem i) => i.Enabled).OneWay();
                this.Binding(item, (ContextMenuItemModel i) => i.Visibility).On(menuItemNView, (NMenuItem i) => i.Visibility).OneWay();
                // The Id stored in Tag is how MenuItem_Click finds the model again.
                menuItemNView.Tag = item.Id;
                // Add throws if the same model instance appears twice, since each instance has a
                // single Id.
                MenuItemsList.Add(item.Id, menuItemModel);
                // A null ChildItems marks a leaf, and only leaves get the click handler. A
                // non-null but empty collection makes a parent item with no children and no
                // handler.
                if (item.ChildItems == null)
                {
                    menuItemNView.Click += MenuItem_Click;
                    menuItemNView.Enabled = item.Enabled;
                }
                else
                    CreateMenuItemRecursive(menuItemNView, item.ChildItems);
                // Top-level items go into the menu itself; nested ones go into their parent item.
                if (menuItem == null)
                    contextMenu.Items.Add(menuItemNView);
                else
                    menuItem.Items.Add(menuItemNView);
            }
        }

        /// <summary>
        /// Does nothing, including no filtering and no closing, when Click has no subscribers.
        /// </summary>
        private void MenuItem_Click(NEventArgs arg)
        {
            if (Click != null)
            {
                var itemId = (Guid)arg.CurrentTargetNode.Tag;

                if (MenuItemsList[itemId] is ContextMenuItemModel contextMenuItemModel)
                {
                    Click(this, new ContextMenuEventArgs(contextMenuItemModel));

                    // Refreshes the style classes from the item's current Checked value, using the
                    // same class names as CreateMenuItem; unchecked items get their classes
                    // cleared.
                    if (arg.CurrentTargetNode.GetType() == typeof(NCheckableMenuItem) && ((NCheckableMenuItem)arg.CurrentTargetNode).Checked)
                    {
                        ((NCheckableMenuItem)arg.CurrentTargetNode).UserClass = "MenuItemChecked";
                        if (contextMenuItemModel.CheckType == ContextMenuItemModel.CheckTypeEnum.Check)
                        {
                            ((NCheckableMenuItem)arg.CurrentTargetNode).CheckedSymbol.UserClass = "MenuItemCheckSymbol";
                        }
                        else
                        {
                            ((NCheckableMenuItem)arg.CurrentTargetNode).CheckedSymbol.UserClass = "MenuItemDotSymbol";
                        }
                    }
                    else if (arg.CurrentTargetNode.GetType() == typeof(NCheckableMenuItem) && !((NCheckableMenuItem)arg.CurrentTargetNode).Checked)
                    {
                        ((NCheckableMenuItem)arg.CurrentTargetNode).UserClass = "";
                        ((NCheckableMenuItem)arg.CurrentTargetNode).CheckedSymbol.UserClass = "";
                    }

                    // Passes null because Filter_Click does not use its argument.
                    if (FilterOnMenuItemClicked)
                    {
                        Filter_Click(null);
                    }

                    if (!ContextMenuPersistent)
                    {
                        popupWindow.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Raises ClearClick and closes the popup, but only when there is a subscriber; without one
        /// the button does nothing.
        /// </summary>
        private void Clear_Click(NEventArgs arg)
        {
            if (ClearClick != null)
            {
                ClearClick(this, EventArgs.Empty);

                if (!ContextMenuPersistent)
                {
                    popupWindow.Close();
                }
            }
        }

        private void PopupWindow_Closed(NEventArgs arg)
        {
            ContextMenuClosed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Collects checked models from every depth and treats a null IsChecked as unchecked. The
        /// query is deferred, so it reads the checked states when the handler enumerates it.
        /// </summary>
        private void Filter_Click(NEventArgs arg)
        {
            if (FilterClick != null)
            {
                var checkedItems = menuItemsList.Values.OfType<ContextMenuItemModel>().Where(menuItem => menuItem.IsChecked.GetValueOrDefault());
                FilterClick(this, new ContextMenuFilterEventArgs(checkedItems));

                if (!ContextMenuPersistent)
                    popupWindow.Close();
            }
        }

        #endregion Menu event handlers


        #region Helper methods

        private void InitializeComponents()
        {
            contextMenu = new NMenu();
        }

        /// <summary>
        /// Builds the widget for one item. A null IsChecked gives a plain item with an optional
        /// icon; otherwise it gives a checkable item, which shows no icon.
        /// </summary>
        private NMenuItem CreateMenuItem(ContextMenuItemModel item)
        {
            var label = new NLabel(item.Text);
            this.Binding(item, (ContextMenuItemModel i) => i.Text).On(label, (NLabel l) => l.Text).OneWay();

            NWidget content = null;
            if (item.Icon != null)
            {
                // Images and font symbols get bindings so later changes to Icon update the widget;
                // a CImageBoxVariable is used as is without a binding.
                if (item.Icon is NImage image)
                {
                    var imageBox = new NImageBox(image);
                    imageBox.PreferredSize = new NSize(20, 20);
                    this.Binding(item, (ContextMenuItemModel i) => i.Icon).On(imageBox, (NImageBox box) => box.Image).OneWay();
                    content = imageBox;
                }
                else if (item.Icon is FontSymbol fontSymbol)
                {
                    var symbol = new CFSLabel(fontSymbol.ToString());
                    symbol.UserClass = "HeaderLabel";
                    this.Binding(item, (ContextMenuItemModel i) => i.Icon).On(symbol, (CFSLabel l) => l.Text).OneWay();
                    content = symbol;
                }
                else if (item.Icon is CImageBoxVariable imageBoxVariable)
                {
                    imageBoxVariable.UserClass = "MenuItem.ImageBoxVariable";
                    content = imageBoxVariable;
                }
                else
                    content = NWidget.FromObject(item.Icon);
            }

            if (item.IsChecked == null)
            {
                var cItem = content;
                // If the icon widget already has a parent, a CImageBoxVariable is rebuilt from
                // deep-cloned normal and inverse images, so a new widget is used instead of the
                // attached one; other attached widgets are used unchanged.
                if (cItem?.ParentNode != null)
                {
                    var imageBoxVariable = cItem as CImageBoxVariable;
                    if (imageBoxVariable != null)
                    {
                        var imgCopy = new CImageBoxVariable((NImage)imageBoxVariable.NormalImage.DeepClone())
                            { InverseImage = (NImage)imageBoxVariable.InverseImage.DeepClone() };
                        imgCopy.UserClass = "MenuItem.ImageBoxVariable";
                        cItem = imgCopy;
                    }
                }

                return content != null ? new NMenuItem(cItem, label) : new NMenuItem(label);
            }

            var checkableMenuItem = new NCheckableMenuItem(label);
            // A two-way binding, so toggling the item writes IsChecked back to the model, which
            // Filter_Click reads.
            this.Binding(item, (ContextMenuItemModel m) => m.IsChecked).On(checkableMenuItem, (NCheckableMenuItem w) => w.Checked).TwoWay();

            // Applies the initial checked styling; the symbol class depends on whether CheckType
            // is Check or Dot.
            if (item.IsChecked.Value)
            {
                checkableMenuItem.UserClass = "MenuItemChecked";
                if (item.CheckType == ContextMenuItemModel.CheckTypeEnum.Check)
                {
                    checkableMenuItem.CheckedSymbol.UserClass = "MenuItemCheckSymbol";
                }
                else
                {
                    checkableMenuItem.CheckedSymbol.UserClass = "MenuItemDotSymbol";
                }
            }
            return checkableMenuItem;
        }

        private void DisplayContextMenu(NMouseButtonEventArgs args)
        {
            DisplayContextMenu(args.CurrentTargetNode, args.ScreenPosition);
        }

        /// <summary>
        /// Each call builds a new panel and popup and moves the shared menu widget into them; the
        /// previous popup is not closed here.
        /// </summary>
        public void DisplayContextMenu(NNode currentTargetNode, NPoint screenPosition,
            ContextMenuPositionEnum position = ContextMenuPositionEnum.None)
        {
            contextMenuPanel = new NStackPanel();

            contextMenuPanel.ParentNode?.RemoveChild(contextMenuPanel);


            if (EnableScroll)
            {
                // Scrolling wraps the menu in new scroll content capped at 440 high.
                InitializeScrollContent();
                contextMenuPanel.Add(scrollContent);
            }
            else
            {
                // The menu is detached from any earlier container before being added directly.
                contextMenu.RemoveFromParent();
                contextMenuPanel.Add(contextMenu);
            }

            if (ShowFilterButtonPanel)
            {
                contextMenuPanel.Add(CreateButtonPanel());
            }

            popupWindow = new NPopupWindow(contextMenuPanel);

            popupWindow.Closed += PopupWindow_Closed;
            popupWindow.Width = ContextMenuWidth;


            // When the estimate overflows 440, 14 units of right padding are added, leaving room
            // for the vertical scrollbar; otherwise the window content and menu get a minimum
            // width of 220.
            if (EnableScroll && scrollContentHeight > ContextMenuWHeight)
                contextMenu.Padding = new NMargins(0, 0, 14, 0);
            else
            {
                popupWindow.Content.MinWidth = ContextMenuWidth;
                contextMenu.MinWidth = ContextMenuWidth;
            }

            popupWindow.UserClass = "PopupMenu";

            popupWindow.StartPosition = ENWindowStartPosition.CenterNone;
            NPopupWindow.OpenInContext(popupWindow, currentTargetNode, screenPosition);

            // For Left or Right, X and Y are pinned to the computed point as invariant strings
            // after opening.
            if (position != ContextMenuPositionEnum.None)
            {
                popupWindow.SetFx(NPopupWindow.XProperty, (screenPosition.X.ToStringInvariant() ?? ""));
                popupWindow.SetFx(NPopupWindow.YProperty, (screenPosition.Y.ToStringInvariant() ?? ""));
            }
        }

        public void CloseContextMenu()
        {
            popupWindow?.Close();
        }

        /// <summary>
        /// Fixes the scroll content's minimum and maximum height to the popup's height. Does
        /// nothing before the first display or when scrolling is off.
        /// </summary>
        public void RefreshScrollContent()
        {
            var scrollContent = contextMenuPanel?.GetFirstChild(NScrollContent.NScrollContentSchema) as NScrollContent;
            if (scrollContent != null)
            {
                scrollContent.MinHeight = scrollContent.MaxHeight = popupWindow.Height;
            }
        }



        /// <summary>
        /// Creates new scroll content on each display: vertical scrolling only when needed, never
        /// horizontal, aligned to the top.
        /// </summary>
        private void InitializeScrollContent()
        {
            contextMenu.ParentNode?.RemoveChild(contextMenu);
            scrollContent = new CScrollContent();
            scrollContent.VerticalPlacement = ENVerticalPlacement.Top;
            scrollContent.MaxHeight = ContextMenuWHeight;
            scrollContent.VScrollMode = ENScrollMode.WhenNeeded;
            scrollContent.HScrollMode = ENScrollMode.Never;
            scrollContent.Content = contextMenu;
        }

        /// <summary>
        /// Builds the footer: the OK button is labelled Filter and raises the filter path, and the
        /// Cancel button is labelled Clear and raises ClearClick.
        /// </summary>
        private NStackPanel CreateButtonPanel()
        {
            NStackPanel panel = new NStackPanel();
            panel.Direction = ENHVDirection.RightToLeft;
            panel.HorizontalSpacing = 7;
            panel.UserClass = "Footer";

            panel.FillMode = ENStackFillMode.Last;

            var okCancelPanel = new COkCancel();
            okCancelPanel.OkButton.Content = new NLabel(SR.Filter);
            okCancelPanel.CancelButton.Content = new NLabel(SR.Clear);
            okCancelPanel.CancelButton.Click += Clear_Click;
            okCancelPanel.OkButton.Click += Filter_Click;
            panel.Add(okCancelPanel);

            return panel;
        }

        #endregion Helper methods

    }

    public class ContextMenuEventArgs : EventArgs
    {
        public ContextMenuEventArgs(ContextMenuItemModel item)
        {
            Item = item;
        }

        public ContextMenuItemModel Item { get; }
    }
    /// <summary>
    /// The parameterless form carries an empty sequence instead of null.
    /// </summary>
    public class ContextMenuFilterEventArgs : EventArgs
    {
        public ContextMenuFilterEventArgs()
            : this(Enumerable.Empty<ContextMenuItemModel>())
        {
        }

        public ContextMenuFilterEventArgs(IEnumerable<ContextMenuItemModel> items)
        {
            Items = items;
        }

        public IEnumerable<ContextMenuItemModel> Items { get; }
    }

    /// <summary>
    /// Every property except ChildItems and CheckType is stored through the base model's property
    /// store, so bindings see changes to them.
    /// </summary>
    public class ContextMenuItemModel : ContextMenuItemModelBase
    {
        public bool? IsChecked
        {
            get { return GetProperty<bool?>("IsChecked"); }
            set { SetProperty(value, "IsChecked"); }
        }

        public string Text
        {
            get { return GetProperty<string>("Text"); }
            set { SetProperty(value, "Text"); }
        }

        public object Tag
        {
            get { return GetProperty<object>("Tag"); }
            set { SetProperty(value, "Tag"); }
        }

        public object Icon
        {
            get { return GetProperty<object>("Icon"); }
            set { SetProperty(value, "Icon"); }
        }

        /// <summary>
        /// Defaults to true when it has never been set.
        /// </summary>
        public bool Enabled
        {
            get { return GetProperty<bool>(true, "Enabled"); }
            set { SetProperty(value, "Enabled"); }
        }

        public bool ActionButtonVisible
        {
            get { return GetProperty<bool>(true, "ActionButtonVisible"); }
            set { SetProperty(value, "ActionButtonVisible"); }
        }

        public ENVisibility Visibility
        {
            get { return GetProperty<ENVisibility>("Visibility"); }
            set { SetProperty(value, "Visibility"); }
        }

        /// <summary>
        /// Null marks a leaf item that raises Click; non-null makes a submenu.
        /// </summary>
        public IEnumerable<ContextMenuItemModel> ChildItems { get; set; }

        public ContextMenuItemModel()
        { }

        public ContextMenuItemModel(string text)
        {
            Text = text;
        }

        /// <summary>
        /// Only used for checkable items, where it picks the check or dot symbol style.
        /// </summary>
        public CheckTypeEnum CheckType { get; set; }

        public enum CheckTypeEnum
        {
            Check,
            Dot
        }
    }
    public class ContextMenuItemModelBase : Renvenor.Entrapass.SmartService.Client.Business.Models.ModelBase
    {
        /// <summary>
        /// Assigned once per instance and used as the key for the dictionary and the widget Tag.
        /// </summary>
        public Guid Id { get; } = Guid.NewGuid();
        public ContextMenuItemModelBase()
        {
        }
    }

    public class ContextMenuSeperatorModel : ContextMenuItemModelBase
    {
        /// <summary>
        /// Separators start visible; setting Visibility to anything else before a rebuild leaves
        /// them out.
        /// </summary>
        public ContextMenuSeperatorModel()
        {
            Visibility = ENVisibility.Visible;
        }

        public ENVisibility Visibility
        {
            get { return GetProperty<ENVisibility>("Visibility"); }
            set { SetProperty(value, "Visibility"); }
        }
    }
}
