/*
 * Builds the custom title bar of a native window from a NativeWindowViewModel and turns clicks on
 * it into plain events (CloseWindow, MaxWindow, MinWindow, the context-menu events) for the
 * hosting window to act on. The constructor lays out a dock panel with left, center and two right
 * stacks, then adds the window buttons and a matching context menu, then places the icon and
 * title, then binds the title text and dirty marker to the view model. Where the buttons and title
 * go depends on the platform: on Mac the buttons sit on the left and the title in the center,
 * elsewhere the title sits on the left and the buttons on the right. The host calls
 * UpdateWindowHeaderTitle and UpdateMaximizeIcon later to keep the header in step with the view
 * model and window state.
 */
using System.Collections.Generic;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.NativeWindow;

public class NativeWindowHeader : ControlBase
{
    private NDockPanel contentPanel;
    private NStackPanel centerPanel;
    private NStackPanel secondRightPanel;
    private NStackPanel leftPanel;
    private ContextMenuControl contextMenu;
    /// <summary>
    /// Shared with every handler; its Modal, TitleBar and Content values decide which buttons show
    /// and whether closing is allowed.
    /// </summary>
    private readonly NativeWindowViewModel windowViewModel;
    private ContextMenuItemModel minMenuItem;
    private ContextMenuItemModel maxMenuItem;
    private ContextMenuItemModel closeMenuItem;
    private NStackPanel firstRightPanel;
    private NWidget headerIcon;
    private CLabelSecondaryImageButton maxButton;
    private NLabel titleLabel;
    private NLabel isDirtyLabel;
    private NStackPanel titleContainer;
    /// <summary>
    /// Reference to the TitleContainer seen at the last title build, so UpdateWindowHeaderTitle can
    /// tell whether the view model has swapped it.
    /// </summary>
    private object originalTitleContainer;

    public event System.EventHandler CloseWindow;
    public event System.EventHandler MaxWindow;
    public event System.EventHandler MinWindow;
    public event System.EventHandler ContextMenuOpened;
    public event System.EventHandler ContextMenuClosed;
    public event System.EventHandler MouseDown;

    /// <summary>
    /// Set by the host to start a window drag; Header_MouseDown calls it on each left press that
    /// isn't a double-click.
    /// </summary>
    public System.Action DragMoveFunc { get; set; }

    /// <summary>
    /// The order matters: InitializeHeader creates the panels and labels that the button, title and
    /// binding steps all add to or bind against.
    /// </summary>
    public NativeWindowHeader(NativeWindowViewModel model)
    {
        windowViewModel = model;

        InitializeHeader();
        CreateHeaderButtons(model);
        InitializeWindowHeaderTitle(model);
        SetBindings();
    }

    private void SetBindings()
    {
        Binding(windowViewModel, m => m.TitleBar.Title)
            .On(titleLabel, w => w.Text)
            .OneWay();

        // Shows the "*" label next to the title only while the view model reports unsaved changes.
        Binding(windowViewModel, m => m.IsDirty)
            .On(isDirtyLabel, w => w.Visibility)
            .Converter(new BooleanToENVisibilityConverter(false, false))
            .OneWay();
    }

    /// <summary>
    /// Handles presses anywhere on the header panel, so presses on its child widgets arrive here as
    /// well.
    /// </summary>
    private void Header_MouseDown(NMouseButtonEventArgs arg)
    {
        if (arg.ButtonEvent == ENMouseButtonEvent.DoubleClick)
        {
            // Maximizing by double-click is skipped for modal windows, and happens only when the
            // press hit the bare header panel or the title text, not a button or custom widget.
            if (!windowViewModel.Modal && (arg.TargetNode == arg.CurrentTargetNode || arg.TargetNode == titleLabel))
            {
                // Does nothing if nothing subscribed to MaxWindow.
                MaxWindow?.Invoke(null, null);
            }
            // Returning here keeps a double-click from also starting a drag or opening the icon
            // menu.
            return;
        }

        if (arg.Button is ENMouseButtons.Left)
        {
            DragMoveFunc?.Invoke();

            // A left press that lands on the header icon also opens the window menu beside it.
            CheckIconMouseUp(arg);
        }

    }

    private void InitializeHeader()
    {
        contentPanel = new NDockPanel
        {
            UserClass = "NativeWindowHeader", HorizontalPlacement = ENHorizontalPlacement.Fit,
        };

        leftPanel = new NStackPanel { Direction = ENHVDirection.TopToBottom, HorizontalPlacement = ENHorizontalPlacement.Left, UserClass = $"{nameof(NativeWindow)}.CenterPanel" };
        contentPanel.Add(leftPanel, ENDockArea.Left);

        centerPanel = new NStackPanel { Direction = ENHVDirection.TopToBottom, HorizontalPlacement = ENHorizontalPlacement.Center };
        contentPanel.Add(centerPanel, ENDockArea.Center);

        firstRightPanel = new NStackPanel { Direction = ENHVDirection.RightToLeft, HorizontalPlacement = ENHorizontalPlacement.Right };
        contentPanel.Add(firstRightPanel, ENDockArea.Right);

        secondRightPanel = new NStackPanel { Direction = ENHVDirection.RightToLeft, HorizontalPlacement = ENHorizontalPlacement.Right, UserClass = "WindowControlContainer", Padding = new NMargins(10, 0) };
        contentPanel.Add(secondRightPanel, ENDockArea.Right);

        // One handler on the root panel serves drag, double-click maximize and the icon menu.
        contentPanel.MouseDown += Header_MouseDown;

        titleLabel = new NLabel();
        // Created once and only shown or hidden by the IsDirty binding.
        isDirtyLabel = new NLabel("*");

        titleContainer = new NStackPanel { UserClass = "WindowHeaderTitle", Direction = ENHVDirection.TopToBottom };
        titleContainer.Add(titleLabel);
        titleContainer.Add(isDirtyLabel);
    }


    /// <summary>
    /// Only closes when the content is an IView that agrees to be destroyed; any other content
    /// leaves the window open. The context menu's Close item raises CloseWindow directly without
    /// this check.
    /// </summary>
    private void CloseButton_Click(NEventArgs arg)
    {
        if (windowViewModel.Content is IView viewModel && viewModel.CanDestroy())
        {
            // Set before raising the event so handlers of CloseWindow see the result.
            windowViewModel.WindowResult = ENWindowResult.No;
            CloseWindow?.Invoke(null, null);
        }
    }

    protected override void DisposeManagedResources()
    {
        base.DisposeManagedResources();

        // The context menu is created by this control in CreateHeaderButtons, so it is released
        // here.
        contextMenu.Dispose();
    }

    private void MaxButton_Click(NEventArgs arg)
    {
        MaxWindow?.Invoke(null, null);
    }

    private void MinButton_Click(NEventArgs arg)
    {
        MinWindow?.Invoke(null, null);
    }


    /// <summary>
    /// Each button has a matching context-menu item; hiding a button also disables its menu item so
    /// both stay consistent.
    /// </summary>
    public void CreateHeaderButtons(NativeWindowViewModel model)
    {
        CLabelSecondaryImageButton closeButton = new CLabelSecondaryImageButton(CResources.Image_Various_close_window_normal_png)
        {
            UserClass = $"{nameof(NativeWindow)}.LabelButton",
            InverseImage = CResources.Image_Various_close_window_inverse_png,
            InverseImageAlpha30 = CResources.Image_Various_close_window_inverse_30_png
        };

        maxButton = new CLabelSecondaryImageButton(CResources.Image_Various_maximize_normal_png)
        {
            UserClass = $"{nameof(NativeWindow)}.LabelButton",
            InverseImage = CResources.Image_Various_maximize_inverse_png,
            InverseImageAlpha30 = CResources.Image_Various_maximize_inverse_30_png
        };

        CLabelSecondaryImageButton minButton = new CLabelSecondaryImageButton(CResources.Image_Various_minimize_window_normal_png)
        {
            UserClass = $"{nameof(NativeWindow)}.LabelButton",
            InverseImage = CResources.Image_Various_minimize_window_inverse_png,
            InverseImageAlpha30 = CResources.Image_Various_minimize_window_inverse_30_png
        };

        closeButton.Click += CloseButton_Click;
        minButton.Click += MinButton_Click;
        maxButton.Click += MaxButton_Click;

        List<ContextMenuItemModel> contextMenuItems = new List<ContextMenuItemModel>();
        minMenuItem = new ContextMenuItemModel
        {
            Text = SR.Minimize,
            Icon = new CImageBoxVariable(CResources.Image_Various_minimize_window_normal_png) { InverseImage = CResources.Image_Various_minimize_window_inverse_png }
        };

        maxMenuItem = new ContextMenuItemModel
        {
            Text = SR.Maximize,
            Icon = new CImageBoxVariable(CResources.Image_Various_maximize_normal_png) { InverseImage = CResources.Image_Various_maximize_inverse_png }
        };

        closeMenuItem = new ContextMenuItemModel
        {
            Text = SR.Close,
            Icon = new CImageBoxVariable(CResources.Image_Various_close_window_normal_png) { InverseImage = CResources.Image_Various_close_window_inverse_png }
        };

        contextMenuItems.Add(minMenuItem);
        contextMenuItems.Add(maxMenuItem);
        contextMenuItems.Add(closeMenuItem);

        // Shared by right-clicks on the header and by presses on the icon.
        contextMenu = CreateControl(() => new ContextMenuControl(contextMenuItems, false, true));
        contextMenu.Click += ContextMenu_Click;
        contentPanel.MouseUp += contextMenu.ShowContextMenuOnRightClick;

        contextMenu.ContextMenuClosed += (o, e) =>
        {
            // Forwarded only when something subscribed.
            ContextMenuClosed?.Invoke(o, e);
        };

        // HasMaximizeButton is three-state: false always hides, true always shows, and null hides
        // only for modal windows. For example, a modal window with null gets no maximize button, a
        // non-modal one with null keeps it.
        if (model.TitleBar.HasMaximizeButton == false || (model.Modal && model.TitleBar.HasMaximizeButton is null))
        {
            maxMenuItem.Enabled = false;
            maxButton.Visibility = ENVisibility.Collapsed;
        }

        // Same three-state rule as maximize: false hides, null hides only when modal.
        if (model.TitleBar.HasMinimizeButton == false || (model.Modal && model.TitleBar.HasMinimizeButton is null))
        {
            minMenuItem.Enabled = false;
            minButton.Visibility = ENVisibility.Collapsed;
        }

        // Close is hidden only when explicitly false; null keeps it even for modal windows.
        if (model.TitleBar.HasCloseButton != null && model.TitleBar.HasCloseButton == false)
        {
            closeMenuItem.Enabled = false;
            closeButton.Visibility = ENVisibility.Collapsed;
        }

        // Extra widgets from the view model go into the second right stack in their given order;
        // values that are not NWidgets are wrapped with NWidget.FromObject.
        if (model.TitleBar?.FarWidgets is not null)
        {
            foreach (var widgetObject in model.TitleBar?.FarWidgets)
            {
                if (widgetObject is NWidget widget)
                {
                    secondRightPanel.Add(widget);
                }
                else
                {
                    secondRightPanel.Add(NWidget.FromObject(widgetObject));
                }
            }
        }

        // Added close first in a right-to-left stack, so close ends up at the far edge with
        // maximize and minimize inward.
        var rightPanel = new NStackPanel { UserClass = "WindowControlContainer", Direction = ENHVDirection.RightToLeft };
        rightPanel.Add(closeButton);
        rightPanel.Add(maxButton);
        rightPanel.Add(minButton);
        if (NApplication.Platform == ENPlatform.Mac)
        {
            leftPanel.Add(rightPanel);
        }
        else
        {
            firstRightPanel.Add(rightPanel);
        }
    }

    private void AddWidget(NWidget widget)
    {
        secondRightPanel?.Add(widget);
    }

    /// <summary>
    /// Menu items are matched by reference to the three items created in CreateHeaderButtons.
    /// </summary>
    private void ContextMenu_Click(object? sender, ContextMenuEventArgs e)
    {
        if (e.Item == minMenuItem)
        {
            MinWindow?.Invoke(null, null);
        }
        else if (e.Item == maxMenuItem)
        {
            MaxWindow?.Invoke(null, null);
        }
        else if (e.Item == closeMenuItem)
        {
            CloseWindow?.Invoke(null, null);
        }
    }

    /// <summary>
    /// Rebuilds the title area from scratch each time it is called, so it is also the refresh path
    /// for UpdateWindowHeaderTitle.
    /// </summary>
    public void InitializeWindowHeaderTitle(NativeWindowViewModel model)
    {
        // Recorded before any early return so later comparisons in UpdateWindowHeaderTitle use the
        // container present now.
        originalTitleContainer = windowViewModel.TitleBar.TitleContainer;
        if (model.TitleBar.Icon != null)
        {
            headerIcon = model.TitleBar.Icon;
            headerIcon.Visibility = ENVisibility.Visible;
        }
        else
        {
            // A hidden placeholder keeps headerIcon non-null for the click checks and the icon
            // menu.
            headerIcon = new NWidget { Visibility = ENVisibility.Collapsed };
        }

        headerIcon.UserClass = $"{nameof(NativeWindowHeader)}Icon";
        headerIcon.MouseDown += HeaderIcon_MouseDown;

        headerIcon.HorizontalPlacement = ENHorizontalPlacement.Center;
        titleLabel.Text = model.TitleBar.Title;

        if (NApplication.Platform == ENPlatform.Mac)
        {
            // Only the title stack is cleared; on Mac the window buttons live in leftPanel, so
            // they survive the rebuild.
            centerPanel.RemoveAllChildren();
            if (windowViewModel.TitleBar.TitleContainer != null)
            {
                // A custom title container replaces the icon and title label entirely; the early
                // return leaves them out of the layout.
                centerPanel.Add(NWidget.FromObject(windowViewModel.TitleBar.TitleContainer));
                return;
            }
            centerPanel.Add(headerIcon);
            centerPanel.Add(titleContainer);
        }
        else
        {
            // Off Mac the buttons are in the right stack, so clearing leftPanel only drops the old
            // title widgets.
            leftPanel.RemoveAllChildren();
            if (windowViewModel.TitleBar.TitleContainer != null)
            {
                leftPanel.Add(NWidget.FromObject(windowViewModel.TitleBar.TitleContainer));
                return;
            }
            leftPanel.Add(headerIcon);
            leftPanel.Add(titleContainer);
        }
    }

    /// <summary>
    /// The &amp;&amp; binds tighter than ||, so a rebuild happens when a non-null icon differs from
    /// the current one, or when the TitleContainer reference changed; a null icon alone never
    /// triggers it. Otherwise only the title text is refreshed when it differs.
    /// </summary>
    public void UpdateWindowHeaderTitle(NativeWindowViewModel model)
    {
        if (model.TitleBar.Icon != null && headerIcon != model.TitleBar.Icon || originalTitleContainer != windowViewModel.TitleBar.TitleContainer)
        {
            InitializeWindowHeaderTitle(model);
        }
        else if (titleLabel.Text != model.TitleBar.Title)
        {
            titleLabel.Text = model.TitleBar.Title;
        }
    }

    /// <summary>
    /// Called from the header's left-press handler; shows the window menu to the left of the icon
    /// only when the press targeted the icon itself.
    /// </summary>
    public void CheckIconMouseUp(NMouseButtonEventArgs arg)
    {
        if (arg.TargetNode == headerIcon)
        {
            ContextMenuOpened?.Invoke(null, null);
            contextMenu.ShowContextMenuOnObject(headerIcon, ContextMenuControl.ContextMenuPositionEnum.Left);
        }
    }

    /// <summary>
    /// Double-clicking the icon closes through CloseWindow directly, without the CanDestroy check
    /// of the close button.
    /// </summary>
    private void HeaderIcon_MouseDown(NMouseButtonEventArgs arg)
    {
        if (arg.ButtonEvent == ENMouseButtonEvent.DoubleClick)
        {
            CloseWindow?.Invoke(null, null);
        }
    }

    /// <summary>
    /// Keeps the maximize button and menu item showing restore while maximized and maximize
    /// otherwise, and switches the header padding between the two layouts.
    /// </summary>
    public void UpdateMaximizeIcon(WindowState state)
    {
        if (state == WindowState.Maximized)
        {
            maxButton.NormalImage = CResources.Image_Various_restore_normal_png;
            maxButton.InverseImage = CResources.Image_Various_restore_inverse_png;
            maxButton.InverseImageAlpha30 = CResources.Image_Various_restore_inverse_30_png;
            maxMenuItem.Icon = new CImageBoxVariable(CResources.Image_Various_restore_normal_png) { InverseImage = CResources.Image_Various_restore_inverse_png };
            maxMenuItem.Text = SR.Restore;
            contentPanel.Padding = new NMargins(18, 8, 18, 0);
        }
        else
        {
            maxButton.NormalImage = CResources.Image_Various_maximize_normal_png;
            maxButton.InverseImage = CResources.Image_Various_maximize_inverse_png;
            maxButton.InverseImageAlpha30 = CResources.Image_Various_maximize_inverse_30_png;
            maxMenuItem.Icon = new CImageBoxVariable(CResources.Image_Various_maximize_normal_png) { InverseImage = CResources.Image_Various_maximize_inverse_png };
            maxMenuItem.Text = SR.Maximize;
            contentPanel.Padding = new NMargins(10, 0);
        }
    }


    /// <summary>
    /// The dock panel is the root of everything this header builds.
    /// </summary>
    public override NWidget GetWidget()
    {
        return contentPanel;
    }
}
