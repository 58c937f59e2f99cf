/*
 * Shows the holidays as a searchable side list, a header with the selected holiday's title, and a
 * table of its assignment rows, with add, edit, duplicate and delete buttons above. The
 * constructor builds the widget tree, binds view-model properties to button enablement, panel
 * visibility and label text, and then wires the button commands. Created, and Resume with an Ok
 * result, call RefreshListAsync to reload holidays and rebuild the list, and then ask the view
 * model to select a default or the first holiday. HolidaySelection_Changed, subscribed to the view
 * model, loads the selected holiday's model and highlights its list item, and the
 * HolidayModelLoaded subscription refills the table. The list box selection is shared by user
 * clicks (ListBoxSelection_Selected) and programmatic highlighting (HighlightItem), which detaches
 * the click handler while it selects.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.AutoComplete;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Home;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Configuration.Holiday
{
	public class HolidayView : TabViewBase
	{
		/// <summary>
		/// Holds all state the bindings read; every command and handler takes the current holiday
		/// from its SelectedHoliday.
		/// </summary>
		private HolidayViewModel viewModel;

		// Content of the Left Column Panel
		private NDockPanel leftColumnPanel;

		// Content of the top container panel
		private NDockPanel mainPanel;
		private NDockPanel topPanel;

		// Content of the container panel
		private NStackPanel centerContainerPanel;

		// Actions Bar
		private NStackPanel actionBarPanel;
		private NDockPanel topGreyBarPanel;
		private CImageSecondaryButton addButton;
		private CImageSecondaryButton editButton;
		private CImageSecondaryButton duplicateButton;
		private CImageSecondaryButton deleteButton;

		private AutoCompleteControl autoComplete;

		private CListBox holidayListBox;

		// top bar
		private CH3Label selectedHolidayExtraLabel;
		private CH1Label selectedHolidayLabel;

		private CTable holidayTable;

		// No holday label
		private CH1Label noHolidayReminderLabel;
		private CH3Label noResultsFound;
		private CH1Label noHolidaySelectedReminderLabel;
		private NDockPanel noHolidaySplashPanel;
		private NStackPanel noHolidaySelectedSplashPanel;

		/// <summary>
		/// The order matters: InitializeBindings and InitializeCommands reference widget fields
		/// such as addButton and autoComplete.TextBox, which stay null until InitializeComponents
		/// has run.
		/// </summary>
		public HolidayView() : base(ViewNameHelper.CreateViewName(ViewTopSection.Configuration, ViewSubSection.Holiday))
		{
			IsScrollable = true;

			viewModel = new HolidayViewModel();

			InitializeComponents();
			InitializeBindings();
			InitializeCommands();
		}

		public override string Help
		{
			// The getter returns the holiday help path whatever value the setter passes on to the
			// base.
			get => GetHelpFilePath.HolidayView;
		    set => base.Help = value;
        }

        /// <summary>
        /// Both view-model subscriptions are made before the first load, so selection and model
        /// events raised by that load reach this view. A cancelled load ends quietly; any other
        /// exception is not caught here.
        /// </summary>
        public override async void Created()
		{
			base.Created();

			viewModel.HolidayModelLoaded += (o, e) =>
			{
				InitializeHolidayTable();
			};

			viewModel.HolidaySelectionChanged += HolidaySelection_Changed;

			try
			{
				await RefreshListAsync();
                viewModel.SelectDefaultOrFirstHoliday();
            }
			catch (OperationCanceledException) { }
		}

		/// <summary>
		/// Only an Ok result refreshes. When the returned data is a positive int, for example 42,
		/// it becomes DefaultSelection and the search text is cleared, so the refreshed list is
		/// unfiltered. Any other data, or an id of zero or less, refreshes while keeping the
		/// earlier DefaultSelection.
		/// </summary>
		public override async void Resume(ENWindowResult windowResult, object data)
		{
			base.Resume(windowResult, data);
			if (windowResult != ENWindowResult.Ok)
				return;

			try
			{
				if (data is int holidayId)
				{
					if (holidayId > 0)
					{
						viewModel.DefaultSelection = holidayId;
						viewModel.FilterText = string.Empty;
					}
				}

				await RefreshListAsync();
                viewModel.SelectDefaultOrFirstHoliday();
            }
			catch (OperationCanceledException) { }
		}


		/// <summary>
		/// Every binding is one-way except FilterText, which is two-way: typing updates the model,
		/// and model changes such as the clearing in Resume update the search box.
		/// </summary>
		private void InitializeBindings()
		{
			// Button states
			Binding(viewModel, model => model.EnableAdd).On(addButton, w => w.Enabled).OneWay();
			Binding(viewModel, model => model.EnableEdit).On(editButton, w => w.Enabled).OneWay();
			Binding(viewModel, model => model.EnableDuplicate).On(duplicateButton, w => w.Enabled).OneWay();
			Binding(viewModel, model => model.EnableDelete).On(deleteButton, w => w.Enabled).OneWay();

			// Visibility bindings map booleans to widget visibility through the converter; the
			// selected-holiday content and the two splash panels are shown or hidden only by these
			// flags.
			Binding(viewModel, model => model.HolidaySelected)
				.On(centerContainerPanel, w => w.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();

			Binding(viewModel, model => model.NoResultsFound)
				.On(noResultsFound, w => w.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();

			Binding(viewModel, model => model.IsNoHolidayInSystem)
				.On(noHolidaySplashPanel, w => w.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();

			Binding(viewModel, model => model.NoHolidaySelectedMessageDisplay)
				.On(noHolidaySelectedSplashPanel, w => w.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();

			Binding(viewModel, model => model.FilterText)
				.On(autoComplete.TextBox, w => w.Text)
				.TwoWay();

			Binding(viewModel, model => model.HolidayTitle)
				.On(selectedHolidayLabel, w => w.Text)
				.OneWay();
			
			Binding(viewModel, model => model.HolidayTitleExtra)
				.On(selectedHolidayExtraLabel, w => w.Text)
				.OneWay();
		}

		public void InitializeCommands()
		{

			// Add new holiday
			Command(() =>
			{
				// A detail view built without an id is used for adding.
				var view = new HolidayDetailView();
				Navigation.PushView(() => view);

			}).ClickOn(addButton);

			// Edit holiday
			Command(() =>
			{
				OpenHolidayDetail();
			}).ClickOn(editButton);

			// Duplicate holiday
			Command(() =>
			{
                // Passes the selected holiday's Id together with true to the detail view.
                var view = new HolidayDetailView(viewModel.SelectedHoliday.Id, true);
                Navigation.PushView(() => view);

            }).ClickOn(duplicateButton);

			// Delete holiday
			Command(DeleteHolidayList).ClickOn(deleteButton, false);
		}

		/// <summary>
		/// The button is disabled while the confirmation modal is open and re-enabled straight
		/// afterwards, no matter what the dialog returns.
		/// </summary>
		private async void DeleteHolidayList()
		{
			try
			{
				deleteButton.Enabled = false;
				var model = ApplicationContext.Current.WindowManager.ShowDeleteConfirmation(null, SR.DeleteHoliday, SR.DeleteHolidayConfirmation);
				deleteButton.Enabled = true;
                
                if (model.WindowResult == ENWindowResult.Ok)
                {
                    IsBusy = true;
                    // The list is reloaded only when the delete reports success; in either case
                    // the first holiday is then selected and the busy flag cleared.
                    if (await viewModel.DeleteHolidayAsync(viewModel.SelectedHoliday.Id, CancellationToken))
                    {
                        await RefreshListAsync();
                    }

                    viewModel.SelectFirstHoliday();
                    IsBusy = false;
                }
            }
			catch (OperationCanceledException) { }
		}

		/// <summary>
		/// The order is holidays, then references, then the list items, which are rebuilt from
		/// viewModel.Holidays, so they must load first. IsBusy brackets the whole sequence.
		/// </summary>
		public async Task RefreshListAsync()
		{
			IsBusy = true;
			await viewModel.LoadHolidaysAsync(CancellationToken);
			await viewModel.LoadReferencesAsync(CancellationToken);
			InitializeHolidayListItems();
			IsBusy = false;
		}

		public override NWidget GetCenterWidget()
		{
			return mainPanel;
		}

		public override NWidget GetLeftSideBarWidget()
		{
			return leftColumnPanel;
		}

		public override NWidget GetTopWidget()
		{
			return actionBarPanel;
		}

		private void OpenHolidayDetail()
		{
			Navigation.PushView(() => new HolidayDetailView(viewModel.SelectedHoliday.Id));
		}

		/// <summary>
		/// Cancel(true) runs before the clicked item's holiday Id is stored as DefaultSelection and
		/// its IsSelected flag is set.
		/// </summary>
		private void ListBoxSelection_Selected(NSelectEventArgs<NListBoxItem> arg)
		{
			Cancel(true);
			if (arg.Item.Tag is HolidayListItemViewModel holidayListItem)
			{
				viewModel.DefaultSelection = holidayListItem.Holiday.Id;
				holidayListItem.IsSelected = true;
			}
		}

		/// <summary>
		/// IsCenterBusy covers only the center area. A null selection skips the load. If the
		/// holiday no longer exists, a modal is shown and the list is reloaded. The busy flag is
		/// cleared after either caught exception.
		/// </summary>
		private async void HolidaySelection_Changed(object sender, SmartService.Client.Business.Models.Holidays.HolidayFieldModel arg)
		{
			IsCenterBusy = true;
			try
			{
				if (viewModel.SelectedHoliday != null)
				{
					await viewModel.LoadHolidayModelAsync(CancellationToken);
					HighlightItem(viewModel.SelectedHoliday);
				}
			}
			catch (OperationCanceledException) { }
			catch (ComponentDoesNotExistException)
			{
				ApplicationContext.Current.WindowManager.ShowComponentDoesNotExistModal();
				await RefreshListAsync();
            }
			IsCenterBusy = false;
		}

		private void InitializeComponents()
		{
			mainPanel = new NDockPanel()
			{
				VerticalPlacement = ENVerticalPlacement.Fill,
				HorizontalPlacement = ENHorizontalPlacement.Fill
			};
			// Sets the preferred height to the grandparent's height minus the parent's horizontal
			// scrollbar height, so the scrollable view's main panel fills the visible area.
			mainPanel.SetFx("PreferredHeight", 
				"$Parent.$Parent.Height - $Parent.HScrollBar.Height");

			topPanel = new NDockPanel()
			{
				VerticalPlacement = ENVerticalPlacement.Fill,
				HorizontalPlacement = ENHorizontalPlacement.Fill
			};

			leftColumnPanel = new NDockPanel() { UserClass = "AutoCompleteSideBar" };

			actionBarPanel = new NStackPanel() { Direction = ENHVDirection.RightToLeft, UserClass = "HolidayButtonsActionBar" };
			topGreyBarPanel = new NDockPanel { UserClass = "CommonTopBar", HorizontalSpacing = 10 };
			
			centerContainerPanel = new NStackPanel()
			{
				FillMode = ENStackFillMode.Last,
				FitMode = ENStackFitMode.Last
			};
			
			holidayTable = new CTable() { UserClass = "GridView.TableWithBorder" };

			// The header order sets the column order: the Assigned column first, then the holiday
			// type.
			var assignedHeader = new CTableHeaderCell(SR.Assigned) { UserClass = "AssignedCellWidth" };
			var holidayTypeHeader = new CTableHeaderCell(SR.HolType) { UserClass = "HolidayTypeCellWidth" };
			holidayTable.Header.Add(assignedHeader, holidayTypeHeader);

			autoComplete = this.CreateControl<AutoCompleteControl>(() =>
				new AutoCompleteControl(null, null, SR.SearchHint));

			
			// Wraps a widget in a right-to-left stack panel centered vertically, because the bar
			// panels don't center their children themselves.
			NWidget WrapToAllowVerticalCenter(NWidget widget)
			{
				var wrapper = new NStackPanel { Direction = ENHVDirection.RightToLeft, VerticalPlacement = ENVerticalPlacement.Center };
				wrapper.Add(widget);
				return wrapper;
			}

			// Single selection, no horizontal scrolling; ListBoxSelection_Selected and
			// HighlightItem rely on at most one item being selected.
			holidayListBox = new CListBox()
			{
				Selection = new NListBoxSelection { Mode = ENSelectionMode.Single },
				VerticalPlacement = ENVerticalPlacement.Top,
				HScrollMode = ENScrollMode.Never,
				UserClass = "ListBoxSideBar"
			};

			selectedHolidayLabel = new CH1Label();
			selectedHolidayExtraLabel = new CH3Label();


			centerContainerPanel.Add(holidayTable);

			centerContainerPanel.AddUserClass("CommonOffset30AllAround");

			addButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Add);
			editButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Edit);
			duplicateButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Duplicate);
			deleteButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Delete);

			actionBarPanel.Add(WrapToAllowVerticalCenter(addButton));
			actionBarPanel.Add(WrapToAllowVerticalCenter(editButton));
			actionBarPanel.Add(WrapToAllowVerticalCenter(duplicateButton));
			actionBarPanel.Add(WrapToAllowVerticalCenter(deleteButton));

			topGreyBarPanel.Add(WrapToAllowVerticalCenter(selectedHolidayLabel), ENDockArea.Top);
			topGreyBarPanel.Add(WrapToAllowVerticalCenter(selectedHolidayExtraLabel), ENDockArea.Top);

			noResultsFound = new CH3Label(SR.NoResultsFound)
			{
				TextAlignment = ENContentAlignment.TopCenter,
				HorizontalPlacement = ENHorizontalPlacement.Center,
				UserClass = "Italic"
			};

			leftColumnPanel.Add(autoComplete, ENDockArea.Top);
			leftColumnPanel.Add(new NLabel(), ENDockArea.Center);
			leftColumnPanel.Add(holidayListBox, ENDockArea.Center);
			leftColumnPanel.Add(noResultsFound, ENDockArea.Center);

			noHolidaySplashPanel = new NDockPanel()
			{
				HorizontalPlacement = ENHorizontalPlacement.Center,
				VerticalPlacement = ENVerticalPlacement.Center,
			};
			// Gives the splash panel a minimum height of its grandparent's height minus 50.
			noHolidaySplashPanel.SetFx(NBoxElement.MinHeightProperty, "$Parent.$Parent.Height - 50.0");

			noHolidayReminderLabel = new CH1Label(SR.NoHolidaysInSystem)
			{
				HorizontalPlacement = ENHorizontalPlacement.Center,
				VerticalPlacement = ENVerticalPlacement.Center,
				TextAlignment = ENContentAlignment.MiddleCenter,
				UserClass = "Italic"
			};

			noHolidaySplashPanel.Add(noHolidayReminderLabel, ENDockArea.Center);

			noHolidaySelectedSplashPanel = new NStackPanel()
			{
				HorizontalPlacement = ENHorizontalPlacement.Fill,
				VerticalPlacement = ENVerticalPlacement.Fill,
			};

			noHolidaySelectedReminderLabel = new CH1Label(SR.SelectHolidayToContinueMessage)
			{
				HorizontalPlacement = ENHorizontalPlacement.Center,
				VerticalPlacement = ENVerticalPlacement.Center,
				TextAlignment = ENContentAlignment.MiddleCenter,
				UserClass = "Italic"
			};

			noHolidaySelectedSplashPanel.Add(noHolidaySelectedReminderLabel);

			// The top panel takes the action bar and then the title bar. The table container and
			// the no-selection splash share the center dock area, and the visibility bindings
			// decide which one shows.
			topPanel.Add(actionBarPanel, ENDockArea.Top);
			topPanel.Add(topGreyBarPanel, ENDockArea.Top);

			mainPanel.Add(topPanel, ENDockArea.Top);
			mainPanel.Add(centerContainerPanel, ENDockArea.Center);
			mainPanel.Add(noHolidaySplashPanel, ENDockArea.Bottom);
			mainPanel.Add(noHolidaySelectedSplashPanel, ENDockArea.Center);

			// Attached once here; HighlightItem detaches and reattaches this handler around
			// programmatic selection.
			holidayListBox.Selection.Selected += ListBoxSelection_Selected;
		}

		private void InitializeHolidayListItems()
		{
			// A new collection replaces the old items on every refresh, so the list always matches
			// the last load.
			holidayListBox.Items = new NListBoxItemCollection();
			
			var items = viewModel.Holidays.ToList();
			for (var i = 0; i < items.Count; i++)
			{
				// Each item's Tag holds its HolidayListItemViewModel; GetItemWithTag and the
				// double-click check both depend on that tag.
				var item = new NListBoxItem(new NLabel(items[i].Holiday.Description)
				{
					TextWrapMode = ENTextWrapMode.WordWrap,
					TextAlignment = ENContentAlignment.MiddleLeft
				})	{Tag = items[i]};

				// On double click open detailed view
				item.MouseDown += (args) =>
				{
					// A double-click opens the detail view for viewModel.SelectedHoliday, not for
					// a holiday read from the clicked item.
					if (args.ButtonEvent == ENMouseButtonEvent.DoubleClick &&
					    args.CurrentTargetNode.Tag is HolidayListItemViewModel)
						OpenHolidayDetail();
				};

				holidayListBox.Items.Add(item);

				// Visibility binding
				Binding(items[i], model => model.Visibility).On(item, w => w.Visibility).OneWay();
			}

			// Shows the list box only while ResultsFound is true.
			Binding(viewModel, model => model.ResultsFound)
				.On(holidayListBox, w => w.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();
		}

		private void HighlightItem(SmartService.Client.Business.Models.Holidays.HolidayFieldModel model)
		{
			var itemFaculty = GetItemWithTag(model);

			// Detaching first keeps this programmatic selection from running
			// ListBoxSelection_Selected, which would call Cancel and reset DefaultSelection.
			holidayListBox.Selection.Selected -= ListBoxSelection_Selected;
			holidayListBox.Selection.SingleSelect(itemFaculty);
			holidayListBox.Selection.Selected += ListBoxSelection_Selected;
		}

		/// <summary>
		/// Scans the items in order and returns the first one whose tagged view model holds the
		/// given model, compared with the model type's == operator. Returns null when nothing
		/// matches, for example when the list is empty.
		/// </summary>
		private NListBoxItem GetItemWithTag(SmartService.Client.Business.Models.Holidays.HolidayFieldModel model)
		{
			var iterator = holidayListBox.Items.GetIterator();
			while (iterator.MoveNext())
			{
				var item = iterator.Current;

				if (item.Tag is HolidayListItemViewModel itemModel && itemModel.Holiday == model)
				{
					return item;
				}
			}
			return null;
		}

		private void InitializeHolidayTable()
		{
			holidayTable.Body.Clear();

			// With no rows, a single row of two empty cells is added, so the table shows one blank
			// row under its header.
			if (viewModel.HolidayAssignmentRows.Count == 0)
			{
				holidayTable.Add(string.Empty, string.Empty);
			}
			else
			{
				// Each pair becomes one row, with the Key under Assigned and the Value under the
				// holiday type column; three entries give three rows.
				viewModel.HolidayAssignmentRows.ForEach(item =>
				{
					holidayTable.Add(item.Key, item.Value);
				});
			}

		}
	}
}
