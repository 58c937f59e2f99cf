using System;
using System.Collections.Generic;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;

namespace Renvenor.Entrapass.Web.UI.Controls.GridView
{
    /// <summary>
    /// One tile of a <see cref="GridView"/>: a panel that derived tiles fill through
    /// <see cref="container"/>, selected by a left click, opened by a double click, pinned to the
    /// front of the grid, and with its own context menu on a right click.
    /// </summary>
    public class GridViewItem : ControlBase
    {
        private readonly NStackPanel mainPanel;
        private ContextMenuControl contextMenu;
        private bool isSelected;
        private bool pinned;
        private NWidget tooltipContent;
        private bool showTooltip = true;

        /// <summary>
        /// The content panel the derived tiles fill.
        /// </summary>
        protected readonly NStackPanel container;

        /// <summary>
        /// The strip beside the content that the tile's own buttons go in; null when the tile was
        /// made without side elements.
        /// </summary>
        protected readonly NStackPanel sidePanel;

        public GridViewItem(bool showSideElements)
        {
            this.mainPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, UserClass = "GridViewItem" };
            this.container = new NStackPanel();
            this.mainPanel.Add(this.container);
            if (showSideElements)
            {
                this.sidePanel = new NStackPanel { UserClass = "GridViewItemSidePanel" };
                this.mainPanel.Add(this.sidePanel);
            }

            this.mainPanel.MouseUp += this.MainPanel_MouseUp;
        }

        public event EventHandler<GridViewItem> SelectionChanged;

        public event EventHandler<GridViewItem> DoubleClick;

        public event EventHandler<GridViewItem> PinnedChanged;

        public event EventHandler<NMouseButtonEventArgs> RightButtonClicked;

        public event EventHandler<ContextMenuEventArgs> ContextMenuItemClicked;

        public object Tag { get; set; }

        public bool IsSelected
        {
            get => this.isSelected;
            set
            {
                this.isSelected = value;
                if (value)
                {
                    this.mainPanel.AddUserClass("Active");
                }
                else
                {
                    this.mainPanel.RemoveUserClass("Active");
                }
            }
        }

        /// <summary>
        /// Setting a new value tells the grid, which moves the tile to the front or back.
        /// </summary>
        public bool Pinned
        {
            get => this.pinned;
            set
            {
                if (this.pinned != value)
                {
                    this.pinned = value;
                    this.PinnedChanged?.Invoke(this, this);
                }
            }
        }

        public ENVisibility Visibility
        {
            get => this.mainPanel.Visibility;
            set => this.mainPanel.Visibility = value;
        }

        public NWidget TooltipContent
        {
            get => this.tooltipContent;
            set
            {
                this.tooltipContent = value;
                this.UpdateTooltip();
            }
        }

        public TimeSpan TooltipDelay { get; set; }

        public bool ShowTooltip
        {
            get => this.showTooltip;
            set
            {
                this.showTooltip = value;
                this.UpdateTooltip();
            }
        }

        public override NWidget GetWidget() => this.mainPanel;

        public virtual double GridItemWidth() => 240d;

        public virtual double GridItemHeight() => 80d;

        public virtual double GridItemSpacing() => 10d;

        /// <summary>
        /// Selects the tile as a click does, so the grid drops the other selections.
        /// </summary>
        public void SelectItem()
        {
            this.IsSelected = true;
            this.SelectionChanged?.Invoke(this, this);
        }

        /// <summary>
        /// Gives the tile the menu its right click shows; with <paramref name="show"/> the menu opens
        /// at once where <paramref name="args"/> was clicked.
        /// </summary>
        public void SetContextMenuItems(ICollection<ContextMenuItemModelBase> items, bool show, NMouseButtonEventArgs args, bool enableScroll = false)
        {
            if (this.contextMenu != null)
            {
                this.contextMenu.Click -= this.ContextMenu_Click;
                this.RemoveControl(this.contextMenu);
            }

            this.contextMenu = this.CreateControl(() => new ContextMenuControl(items, false, enableScroll));
            this.contextMenu.Click += this.ContextMenu_Click;

            if (show && args != null)
            {
                this.contextMenu.ShowContextMenuOnRightClick(args);
            }
        }

        private void ContextMenu_Click(object sender, ContextMenuEventArgs e)
        {
            this.ContextMenuItemClicked?.Invoke(this, e);
        }

        private void MainPanel_MouseUp(NMouseButtonEventArgs arg)
        {
            if (arg.Button == ENMouseButtons.Right)
            {
                this.RightButtonClicked?.Invoke(this, arg);
                // A handler that opened the menu itself cancels the event.
                if (!arg.Cancel)
                {
                    this.contextMenu?.ShowContextMenuOnRightClick(arg);
                }

                return;
            }

            if (arg.Button != ENMouseButtons.Left)
            {
                return;
            }

            if (arg.Clicks > 1)
            {
                this.DoubleClick?.Invoke(this, this);
                return;
            }

            this.IsSelected = !this.IsSelected;
            this.SelectionChanged?.Invoke(this, this);
        }

        private void UpdateTooltip()
        {
            this.mainPanel.Tooltip = this.showTooltip && this.tooltipContent != null ? new NTooltip(this.tooltipContent) : null;
        }
    }
}
