/*
 * Holds the state of a main tab that shows one or two menu items, either side by side or one above
 * the other. The constructor restores that state from a TabCustomization, resolves both menu items
 * and creates their views. It then subscribes to change notifications from itself and from both
 * items. On each change, it pushes the combined title to WindowModel's title bar, but only once
 * WindowModel is set. Setting SplitDirection also sets IsSplit, and two methods cycle its
 * orientation or reverse its sense.
 */
using System.Linq;
using Nevron.Nov.Layout;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using static Renvenor.StringExtensions;

namespace Renvenor.Entrapass.Web.UI.Tabs
{
  using Nevron.Nov;
	public class MainTabPageViewModel : ViewModelBase
	{
		public string Title => GetTitle();

		public bool Docked
		{
			get => GetProperty<bool>(true);
			set => SetProperty(value);
		}

		public bool IsSplit
		{
			get => GetProperty<bool>();
			private set => SetProperty(value);
		}
		public double SplitFactor
		{
			get => GetProperty<double>();
			set => SetProperty(value);
		}

		public bool? MenuOpened { get; set; }

    public NativeWindowViewModel WindowModel { get; set; }


		public ENHVDirection? SplitDirection
		{
			get => GetProperty<ENHVDirection?>();
			set
			{
				SetProperty(value);
				// SplitDirection is stored first, then IsSplit is derived from it; assigning null
				// ends the split.
				IsSplit = value.HasValue;
			}
		}

		public MainTabPageItemViewModel SelectedItem
		{
			get => GetProperty(FirstItem);
			set => SetProperty(value);
		}

		/// <summary>
		/// This returns SecondItem when FirstItem is selected, and FirstItem otherwise.
		/// </summary>
		public MainTabPageItemViewModel OtherItem => SelectedItem != FirstItem ? FirstItem : SecondItem;

		public MainTabPageItemViewModel FirstItem { get; } = new MainTabPageItemViewModel();

		public MainTabPageItemViewModel SecondItem { get; } = new MainTabPageItemViewModel();

		public MainTabPageViewModel(TabCustomization tabCustomization)
		{
			Docked = tabCustomization.Docked;
			// A null or empty stored direction means the tab is not split.
			SplitDirection = string.IsNullOrEmpty(tabCustomization.SplitDirection) ? null : tabCustomization.SplitDirection.ToEnum<ENHVDirection>();
			FirstItem.MenuItem = ApplicationContext.Current.Menu.GetMenuItem(tabCustomization.FirstMenuItemId);
			SecondItem.MenuItem = ApplicationContext.Current.Menu.GetMenuItem(tabCustomization.SecondMenuItemId);
			// When the menu item lookup gives null, View stays null.
			FirstItem.View = FirstItem.MenuItem?.View.Invoke();
			SecondItem.View = SecondItem.MenuItem?.View.Invoke();
			// A true flag selects FirstItem; false selects SecondItem.
			SelectedItem = tabCustomization.SelectedItem ? FirstItem : SecondItem;
			SplitFactor = tabCustomization.SplitFactor;
			MenuOpened = tabCustomization.MenuOpened;
			// The handlers are added only after restoration, so restoring the state pushes no
			// titles. Any later property change on the tab or on either item recomputes the whole
			// title.
			PropertyChanged += (s, e) =>
			{
				if (WindowModel != null)
				{
					WindowModel.TitleBar.Title = Title;
				}
			};
			FirstItem.PropertyChanged += (s, e) =>
			{
				if (WindowModel != null)
				{
					WindowModel.TitleBar.Title = Title;
				}
			};
			SecondItem.PropertyChanged += (s, e) =>
			{
				if (WindowModel != null)
				{
					WindowModel.TitleBar.Title = Title;
				}
			};
		}

		/// <summary>
		/// With this constructor no state is restored and no title handlers are attached.
		/// </summary>
		public MainTabPageViewModel() { }

		/// <summary>
		/// This swaps horizontal and vertical while keeping the sense: LeftToRight and TopToBottom
		/// swap, as do RightToLeft and BottomToTop. Unsplit starts at LeftToRight.
		/// </summary>
		public void SwitchSplitOrientation()
		{
			switch (SplitDirection)
			{
				case null:
					SplitDirection = ENHVDirection.LeftToRight;
					break;
				case ENHVDirection.LeftToRight:
					SplitDirection = ENHVDirection.TopToBottom;
					break;
				case ENHVDirection.RightToLeft:
					SplitDirection = ENHVDirection.BottomToTop;
					break;
				case ENHVDirection.TopToBottom:
					SplitDirection = ENHVDirection.LeftToRight;
					break;
				case ENHVDirection.BottomToTop:
					SplitDirection = ENHVDirection.RightToLeft;
					break;
			}
		}

		/// <summary>
		/// This reverses the sense while keeping the axis, for example LeftToRight becomes
		/// RightToLeft. Unsplit starts at LeftToRight.
		/// </summary>
		public void SwitchSplitDirection()
		{
			switch (SplitDirection)
			{
				case null:
					SplitDirection = ENHVDirection.LeftToRight;
					break;
				case ENHVDirection.LeftToRight:
					SplitDirection = ENHVDirection.RightToLeft;
					break;
				case ENHVDirection.RightToLeft:
					SplitDirection = ENHVDirection.LeftToRight;
					break;
				case ENHVDirection.TopToBottom:
					SplitDirection = ENHVDirection.BottomToTop;
					break;
				case ENHVDirection.BottomToTop:
					SplitDirection = ENHVDirection.TopToBottom;
					break;
			}
		}

		/// <summary>
		/// Reversed directions put SecondItem's title first, and when unsplit only the selected
		/// title is used. Empty parts are dropped: "Doors" and "Events" with RightToLeft give
		/// "Events &amp; Doors", and an empty second title gives just "Doors".
		/// </summary>
		private string GetTitle()
		{
			string title;
			string subtitle = null;
			switch (SplitDirection)
			{
				case ENHVDirection.LeftToRight:
				case ENHVDirection.TopToBottom:
					title = FirstItem.Title;
					subtitle = SecondItem.Title;
					break;
				case ENHVDirection.RightToLeft:
				case ENHVDirection.BottomToTop:
					subtitle = FirstItem.Title;
					title = SecondItem.Title;
					break;
				default:
					title = SelectedItem.Title;
					break;
			}
			return string.Join(" & ", new[] { title, subtitle }.Where(s => !string.IsNullOrEmpty(s)));
		}
	}

}
