/*
 * Provides a quick-filter button showing a label and a "(n)" count; a left click on it opens a
 * persistent ContextMenuControl built from the given menu items. When the menu reports a filter,
 * the control counts the checked items, updates the count and the button's "Active" class, and
 * passes the event on through Filtered. A clear request unchecks every item and raises Filtered
 * with empty arguments. The list constructor first builds the widgets through this(), then
 * normalizes the items, then calls CreateQuickFilter, which needs both the list and the labels.
 * The menu-backed properties work only after CreateQuickFilter has run.
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Newtonsoft.Json.Linq;
using Nevron.Nov.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.Web.NOV;

namespace Renvenor.Entrapass.Web.UI.Controls.FilterSeach.QuickFilter
{
	public class QuickFilterControl : ControlBase
	{
		private readonly IEnumerable<ContextMenuItemModel> menuItemList;

		private NSymbolButton quickFilterButton;

		private NStackPanel quickFilterButtonPanel;

		private NLabel textLabel;

		private NLabel countLabel;

		private ContextMenuControl quickFilterMenu;

		public event EventHandler<ContextMenuFilterEventArgs> Filtered;

		public QuickFilterControl()
		{
			this.InitializeComponents();
		}

		public QuickFilterControl(IEnumerable<ContextMenuItemModel> menuItemList)
			: this()
		{
			this.menuItemList = menuItemList;
			// A null IsChecked is set to false, so every item has an explicit state before the
			// menu is built from the list.
			foreach (ContextMenuItemModel menuItem in this.menuItemList)
			{
				if (!menuItem.IsChecked.HasValue)
				{
					menuItem.IsChecked = false;
				}
			}
			// The menu is created only here, so it can use the normalized list and the labels that
			// already exist.
			this.CreateQuickFilter();
		}

		public bool ShowFilterButtonPanel
		{
			get
			{
				return this.quickFilterMenu.ShowFilterButtonPanel;
			}
			set
			{
				this.quickFilterMenu.ShowFilterButtonPanel = value;
			}
		}

		public bool FilterOnMenuItemClicked
		{
			get
			{
				return this.quickFilterMenu.FilterOnMenuItemClicked;
			}
			set
			{
				this.quickFilterMenu.FilterOnMenuItemClicked = value;
			}
		}

		public bool Enabled
		{
			get
			{
				return this.quickFilterButton.Enabled;
			}
			set
			{
				this.quickFilterButton.Enabled = value;
			}
		}

		public override NWidget GetWidget()
		{
			return this.quickFilterButton;
		}

		/// <summary>
		/// Clear only unchecks the items and resets the text; the count's visibility and the
		/// button's Active class stay as they are.
		/// </summary>
		public void Clear()
		{
			foreach (ContextMenuItemModel menuItem in this.menuItemList)
			{
				menuItem.IsChecked = false;
			}
			this.countLabel.Text = "(0)";
		}

		private void ShowContextMenuOnLeftClick(NMouseButtonEventArgs args)
		{
			if (args.Button != ENMouseButtons.Left)
			{
				return;
			}
			// A disabled button does not open the menu.
			if (!((NInputElement)args.CurrentTargetNode).Enabled)
			{
				return;
			}
			// Marking the event as handled keeps the click from being processed further.
			args.Cancel = true;
			// The second coordinate is the button's bottom edge (Y plus desired height); the point
			// is then converted to screen coordinates to place the menu.
			NPoint localPoint = new NPoint(this.quickFilterButton.Y, this.quickFilterButton.Y + this.quickFilterButton.DesiredHeight);
			this.quickFilterButton.TryLocalToScreen(localPoint, out NPoint screenPoint);
			this.quickFilterMenu.DisplayContextMenu(args.CurrentTargetNode, screenPoint, ContextMenuControl.ContextMenuPositionEnum.None);
		}

		private void QuickFilterMenu_FilterClick(object sender, ContextMenuFilterEventArgs e)
		{
			// If Items is null, the count is null and the label is hidden; for example, three
			// items with two checked give "(2)", which is shown and marks the button Active.
			int? checkedCount = e.Items?.Count((ContextMenuItemModel menuItem) => menuItem.IsChecked.GetValueOrDefault());
			if (!checkedCount.HasValue)
			{
				this.CountVisibility(ENVisibility.Collapsed);
			}
			else
			{
				this.countLabel.Text = $"({checkedCount.Value})";
				this.CountVisibility(ENVisibility.Visible);
			}
			this.Filtered?.Invoke(this, e);
		}

		private void QuickFilterMenu_ClearClick(object sender, EventArgs e)
		{
			this.Clear();
			this.quickFilterMenu.CloseContextMenu();
			// Empty arguments tell listeners that the filter was cleared.
			this.Filtered?.Invoke(this, new ContextMenuFilterEventArgs());
		}

		/// <summary>
		/// The count label and the Active class are switched together, so a visible count always
		/// goes with the highlighted button.
		/// </summary>
		private void CountVisibility(ENVisibility visibility)
		{
			if (visibility == ENVisibility.Visible)
			{
				this.countLabel.Visibility = ENVisibility.Visible;
				this.quickFilterButton.AddUserClass("Active", false);
			}
			else
			{
				this.countLabel.Visibility = ENVisibility.Collapsed;
				this.quickFilterButton.RemoveUserClass("Active");
			}
		}

		private void InitializeComponents()
		{
			this.quickFilterButtonPanel = new NStackPanel
			{
				Direction = ENHVDirection.LeftToRight
			};
			this.textLabel = new NLabel(SR.QuickFilter);
			this.quickFilterButtonPanel.Add(this.textLabel);
			this.countLabel = new NLabel
			{
				Visibility = ENVisibility.Collapsed
			};
			this.quickFilterButtonPanel.Add(this.countLabel);
			this.quickFilterButton = new NSymbolButton(this.quickFilterButtonPanel)
			{
				UserClass = "QuickFilterButton",
				SymbolContentRelation = ENSymbolContentRelation.SymbolBeforeContent
			};
		}

		public void CreateQuickFilter()
		{
			this.quickFilterMenu = this.CreateControl<ContextMenuControl>(() => new ContextMenuControl(menuItemList, true, true));
			this.quickFilterMenu.ContextMenuPersistent = true;
			this.quickFilterMenu.Click += this.QuickFilterMenu_Click;
			this.quickFilterMenu.ClearClick += this.QuickFilterMenu_ClearClick;
			this.quickFilterMenu.FilterClick += this.QuickFilterMenu_FilterClick;
			this.quickFilterButton.MouseDown += ShowContextMenuOnLeftClick;
			this.countLabel.Text = "(0)";
			// At first the control shows "(0)" and the Active class, even before any item is
			// checked.
			this.CountVisibility(ENVisibility.Visible);
		}

		private void QuickFilterMenu_Click(object sender, ContextMenuEventArgs e)
		{
		}
	}
}
