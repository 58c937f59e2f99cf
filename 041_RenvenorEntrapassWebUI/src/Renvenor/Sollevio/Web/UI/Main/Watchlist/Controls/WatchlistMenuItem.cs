/*
 * Builds the watchlist menu icon, an eye image centred in a panel with an event-count pill offset
 * to its lower right. The pill's text and visibility are bound to the application's
 * EventsViewModel. Clicking the icon or the pill opens the watchlist in a non-modal native window
 * through LoadWatchListWindow. That method checks EventsViewModel.WatchListIsOpen: when a
 * watchlist is already open it calls MoveToCenter with the passed view model instead of showing
 * another window. The window's activate, deactivate, minimize and close events update the
 * new-event flags on the same EventsViewModel.
 */
using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Main.Watchlist.Views;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Main.Watchlist.Controls
{
	public class WatchlistMenuItem : ControlBase
	{
		#region constants

		public const string WatchListTag = "Watchlist";

		#endregion

		#region fields

		private NImageBox	 iconImageBox;
		private CH1Label	 eventCountLabel;

		private NUserPanel		 mainPanel;
		private NSingleVisiblePanel	 iconContainer;

		#endregion

		#region constructors

		public WatchlistMenuItem(int id, MenuItemState state)
		{
			// The components must exist before InitializeBindings binds to eventCountLabel.
			this.InitializeComponents();

			this.InitializeBindings();
		}

		private void InitializeBindings()
		{
			this.Binding(ApplicationContext.Current.EventsViewModel, vm => vm.NewEventCountString).On(eventCountLabel, c => c.Text).OneWay();
			this.Binding(ApplicationContext.Current.EventsViewModel, vm => vm.NewEventCountVisibility).On(eventCountLabel, c => c.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();
		}

		#endregion

		#region  event handling

		private void ShowWatchlistClick(NMouseButtonEventArgs args)
		{
			// The window opens at 280 by 685, its height cannot go below 450 and its width stays
			// between 280 and 450, and its Tag is set to WatchListTag.
			LoadWatchListWindow(new NativeWindowViewModel(ViewManager.Create(() => new WatchlistView()))
			{
				Modal	   = false,
				OkCancel	= false,
				Width	   = 280,
				Height	  = 685,
				MinHeight	= 450,
				MaxWidth	 = 450,
				MinWidth	 = 280,
				Tag		  = WatchListTag
			});
		}

		public static void LoadWatchListWindow(NativeWindowViewModel nativeWindowViewModel)
		{
			// Maximize is turned off on the passed view model in both branches.
			nativeWindowViewModel.TitleBar.HasMaximizeButton = false;
			if (ApplicationContext.Current.EventsViewModel.WatchListIsOpen == false)
			{
				ApplicationContext.Current.EventsViewModel.WatchListIsOpen = true;
				// Each activation refreshes the view's new-event count, which relies on Content
				// being a WatchlistView.
				nativeWindowViewModel.Activated += (o, e) =>
												   {
													   ((WatchlistView)nativeWindowViewModel.Content).UpdateNewEventCount();
												   };
				nativeWindowViewModel.Deactivated += (o, e) =>
													 {
														 ApplicationContext.Current.EventsViewModel.CountNewEvents = true;
													 };
				// Closing clears WatchListIsOpen so the next click shows a window again, and
				// deactivate, minimize and close each set CountNewEvents back to true.
				nativeWindowViewModel.Closed += (o, e) =>
												{
													ApplicationContext.Current.EventsViewModel.WatchListIsOpen = false;
													ApplicationContext.Current.EventsViewModel.CountNewEvents = true;
												};
				nativeWindowViewModel.Minimized += (o, e) =>
												   {
													   ApplicationContext.Current.EventsViewModel.CountNewEvents = true;
												   };
				ApplicationContext.Current.WindowManager.Show(nativeWindowViewModel);
			}
			else
			{
				ApplicationContext.Current.WindowManager.MoveToCenter(nativeWindowViewModel);
			}
		}
		#endregion

		#region Implementation

		/// <inheritdoc/>
		public override NWidget GetWidget()
		{
			return this.mainPanel;
		}

		#endregion

		#region InitializeComponents

		private void InitializeComponents()
		{
			this.mainPanel = new NUserPanel
			{
				UserClass = "WatchListMenuItemMainPanel",
			};

			this.iconContainer = new NSingleVisiblePanel()
			{
				UserClass = "WatchListMenuItemIconContainer",
			};

			this.iconImageBox = new NImageBox(CResources.Image_Various_eye_open_normal_small_png)
			{
				UserClass = "WatchListMenuItemIcon",
			};

			// The text starts as "9+", and the one-way binding on NewEventCountString then
			// supplies the count.
			this.eventCountLabel = new CH1Label("9+")
			{
				UserClass = "EventCountPill",
				TextAlignment = ENContentAlignment.MiddleCenter,
			};

			this.iconContainer.Add(iconImageBox);

			this.mainPanel.Add(this.iconContainer);
			this.mainPanel.Add(this.eventCountLabel);

			this.iconContainer.MouseUp += ShowWatchlistClick;
			this.eventCountLabel.MouseUp += ShowWatchlistClick;

			// The panel's minimum width follows its height.
			this.mainPanel.SetFx("MinWidth", "Height");

			this.iconContainer.SetFx("Width", "DesiredWidth");
			this.iconContainer.SetFx("Height", "DesiredHeight");
			// These formulas centre the icon; for example, a 40-wide parent and a 16-wide icon
			// give X = 20 - 8 = 12.
			this.iconContainer.SetFx("X", "$Parent.Width/2 - Width/2");
			this.iconContainer.SetFx("Y", "$Parent.Height/2 - Height/2");

			this.eventCountLabel.SetFx("Width", "DesiredWidth");
			this.eventCountLabel.SetFx("Height", "DesiredHeight");
			// The pill's left edge sits a quarter of its width right of the parent's centre and
			// its top a third of its height below it; for example, a 40 by 40 parent and a 16 by
			// 12 pill give X = 20 + 4 = 24 and Y = 20 + 4 = 24.
			this.eventCountLabel.SetFx("X", "$Parent.Width/2 + Width/4");
			this.eventCountLabel.SetFx("Y", "$Parent.Height/2 + Height/3");
		}



		#endregion
	}
}
