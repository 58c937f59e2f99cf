/*
 * Shows the map tab: a left sidebar with a search box and a list of maps, a top area with
 * add/edit/duplicate/delete buttons and a grey bar holding the fullscreen button, the map title
 * and three temporary-command buttons, and a center area with the map control and two splash
 * panels. MapViewModel loads the maps and holds the selection, filter text, button enable flags,
 * fullscreen flag and timers, and the widgets are bound to it. Picking a list entry sets the view
 * model's DefaultSelection, and its SelectedMapChanged callback rebuilds the map control for the
 * selected id. One ContextMenus instance is shared by the view model, every map control built here
 * and the temporary-button bindings. The window KeyDown handler is attached on Resume, on entering
 * fullscreen and on reload, and detached on Pause, on Escape, on reload and on dispose.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.AutoComplete;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Operation.Maps
{
	public class MapView : TabViewBase
	{
		/// <summary>
		/// Holds the map list, the selected id, the filter text and the flags that drive most
		/// bindings; it is created once in Init and kept for the life of the view.
		/// </summary>
		private MapViewModel viewModel;

		/// <summary>
		/// Shared with the view model and with each MapControl that InitializeMapControl creates;
		/// its door, relay and input menu items decide whether the temporary buttons are shown.
		/// </summary>
		private ContextMenus contextMenus;

		/// <summary>
		/// Passed to SelectDefaultOrFirstMap so that a missing map raises
		/// ComponentDoesNotExistException and the modal is shown; InitializeMapAsync clears it in
		/// finally, so it applies to one load only.
		/// </summary>
		private bool throwExceptionOnSelect;

		#region Widget Fields
		private NDockPanel mainPanel;
		private NDockPanel leftColumnPanel;
		private CListBox mapListBox;
		private AutoCompleteControl autoCompleteSearchBox;
		private NStackPanel topBarPanel;
		private NStackPanel actionBarPanel;
		private NStackPanel topLeftGreyBar;
		private NStackPanel topRightGreyBar;
		private NStackPanel topGreyBar;
		private MapControl mapControl;
		private CImageSecondaryButton addButton;
		private CImageSecondaryButton editButton;
		private CImageSecondaryButton duplicateButton;
		private CImageSecondaryButton deleteButton;
		private CImageSecondaryButton fullScreenButton;
		private CH1Label mapNameLabel;

		private NStackPanel temporaryUnlockPanel;
		private CSecondaryButton temporaryUnlockButton;
		private NMaskedTextBox temporaryUnlockMaskedTextBox;

		private NStackPanel temporaryActivatePanel;
		private CSecondaryButton temporaryActivateButton;
		private NMaskedTextBox temporaryActivateMaskedTextBox;

		private NStackPanel temporaryNoSupervisionPanel;
		private CSecondaryButton temporaryNoSupervisionButton;
		private NMaskedTextBox temporaryNoSupervisionMaskedTextBox;
		private NSingleVisiblePanel noMapSplashPanel;
		private NSingleVisiblePanel noMapSelectedSplashPanel;
		private CH3Label noResultsFound;
		private CH1Label noMapReminderLabel;
		private CH1Label noMapSelectedReminderLabel;
		#endregion

		public MapView() : base(ViewNameHelper.CreateViewName(ViewTopSection.Operation, ViewSubSection.Map))
		{
			Init();
		}

		/// <summary>
		/// Opens the tab on a given map id, and turns on throwExceptionOnSelect so a map id that no
		/// longer exists is reported instead of silently falling back.
		/// </summary>
		public MapView(int id) : base(SR.Map)
		{
			throwExceptionOnSelect = true;
			Init(id);
		}

		/// <summary>
		/// Context menus must exist before the view model, which takes them, and
		/// InitializeComponents must run before the bindings and commands because those read the
		/// widget fields, which are null until then.
		/// </summary>
		private void Init(int? id = null)
		{ 
            IsScrollable = false;

			contextMenus = GetContextMenus();

			viewModel = new MapViewModel(contextMenus);
			viewModel.SelectedMapChanged = new EventHandler(SelectedMapChanged);

			if (id != null)
			{
				viewModel.DefaultSelection = id ?? viewModel.DefaultSelection;
			}

			//Components and Bindings
			InitializeComponents();
			InitializeBindings();
			InitializeCommands();

			//Help
			Help = GetHelpFilePath.MapsView;
		}

		/// <summary>
		/// The map control is created here rather than in Init, then maps are loaded; a cancelled
		/// load is swallowed so that leaving the tab mid-load raises no error.
		/// </summary>
		public override async void Created()
		{
			base.Created();
			try
			{
				InitializeMapControl();
				await InitializeMapAsync();
			} 
			catch (OperationCanceledException)
			{
			}
		}

		/// <summary>
		/// Reloads only when the child window closed with OK; an int result becomes the map to
		/// select, and the filter is cleared so the search box starts empty again.
		/// </summary>
		public async override void Resume(ENWindowResult windowResult, object data)
		{
			IsBusy = true;
			base.Resume(windowResult, data);
			AddKeyEventToWindow();

			if (windowResult == ENWindowResult.OK)
			{
				if (data is int)
				{
					viewModel.DefaultSelection = (int)data;
					viewModel.FilterText = string.Empty;
				}
				try
				{
					await InitializeMapAsync();
				}
				catch (OperationCanceledException)
				{
					// On cancellation the key handler added above is detached again.
					RemoveKeyEventFromWindow();
				}
			}
			IsBusy = false;
		}

		/// <summary>
		/// Detaches the window key handler so Escape is not handled while this tab is paused.
		/// </summary>
		public override void Pause()
		{
			RemoveKeyEventFromWindow();
		}

		private void ResetContextMenus()
		{
			contextMenus?.ResetMenus();
		}

		/// <summary>
		/// Public entry for selecting a map by id; the flag makes a stale id show the
		/// component-missing modal.
		/// </summary>
		public async void SelectMap(int mapId)
		{
			try
			{
				throwExceptionOnSelect = true;
				viewModel.DefaultSelection = mapId;
				await InitializeMapAsync();
			}
			catch (OperationCanceledException)
			{
			}
		}

		/// <summary>
		/// Loads maps, picks the default or first one, then rebuilds the list box; the list is
		/// rebuilt after the selection so that InitializeMapListBox can highlight the entry
		/// matching SelectedId.
		/// </summary>
		private async Task InitializeMapAsync()
		{
			IsBusy = true;
			await viewModel.LoadMapsAsync(CancellationToken);
			IsBusy = false;
			try
			{
				viewModel.SelectDefaultOrFirstMap(false, throwExceptionOnSelect);
			}
			catch (ComponentDoesNotExistException)
			{
				// Only raised when throwExceptionOnSelect was true, as set by the id constructor
				// or SelectMap.
				ApplicationContext.Current.WindowManager.ShowComponentDoesNotExistModal();
			}
			finally
			{
				throwExceptionOnSelect = false;
			}
			// Runs even after the modal, so the list still reflects the loaded maps.
			InitializeMapListBox();
		}

		private void InitializeBindings()
		{
			var doorContextMenu = contextMenus.DoorContextMenu;
			var relayContextMenu = contextMenus.RelayContextMenu;
			var inputContextMenu = contextMenus.InputContextMenu;

			// Two-way so that typing filters the maps and Resume can clear the box by clearing
			// FilterText.
			this.Binding(viewModel, (MapViewModel model) => model.FilterText)
				.On(autoCompleteSearchBox.TextBox, w => w.Text)
				.TwoWay();

			this.Binding(viewModel, (MapViewModel model) => model.MapTitle)
				.On(mapNameLabel, w => w.Text)
				.OneWay();

			this.Binding(viewModel, (MapViewModel model) => model.EnableAdd)
				.On(addButton, w => w.Enabled)
				.OneWay();

			this.Binding(viewModel, (MapViewModel model) => model.EnableEdit)
				.On(editButton, w => w.Enabled)
				.OneWay();

			this.Binding(viewModel, (MapViewModel model) => model.EnableDuplicate)
				.On(duplicateButton, w => w.Enabled)
				.OneWay();

			this.Binding(viewModel, (MapViewModel model) => model.EnableDelete)
				.On(deleteButton, w => w.Enabled)
				.OneWay();

			// The "no results" label, the two splash panels and the full-screen button are each
			// shown or hidden by a view-model flag converted to a visibility value.
			this.Binding(viewModel, (MapViewModel model) => model.NoResultsFound)
				.On(noResultsFound, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
				.OneWay();

			//No map selected panel
			this.Binding(viewModel, (MapViewModel model) => model.IsNoSelectedMapInSystem)
				.On(noMapSelectedSplashPanel, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
				.OneWay();

			//No map in system panel
			this.Binding(viewModel, (MapViewModel model) => model.IsNoMapInSystem)
				.On(noMapSplashPanel, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
				.OneWay();

			this.Binding(viewModel, (MapViewModel model) => model.IsMapSelected)
				.On(fullScreenButton, w => w.Visibility)
				.Converter(new BooleanToENVisibilityConverter())
				.OneWay();

			// The same fullscreen flag drives the left column, the grey bar and the action bar,
			// each through its own converter instance built with (true, true); the flag is set by
			// fullScreenButton and cleared by Escape or the map control's exit click.
			this.Binding(viewModel, (MapViewModel model) => model.ShowMapFullscreen)
				.On(leftColumnPanel, w => w.Visibility)
				.Converter(new BooleanToENVisibilityConverter(true, true))
				.OneWay();

			this.Binding(viewModel, (MapViewModel model) => model.ShowMapFullscreen)
				.On(topGreyBar, w => w.Visibility)
				.Converter(new BooleanToENVisibilityConverter(true, true))
				.OneWay();

			this.Binding(viewModel, (MapViewModel model) => model.ShowMapFullscreen)
				.On(actionBarPanel, w => w.Visibility)
				.Converter(new BooleanToENVisibilityConverter(true, true))
				.OneWay();

			// Each timer TimeSpan is shown in its masked box as hh:mm:ss and written back when
			// edited.
			BindTimerText(temporaryUnlockMaskedTextBox, m => m.TemporaryUnlockTimer);
			BindTimerText(temporaryActivateMaskedTextBox, m => m.TemporaryActivateTimer);
			BindTimerText(temporaryNoSupervisionMaskedTextBox, m => m.TemporaryNoSupervisionTimer);

			// Each temporary button is visible only while the matching context menu item is
			// Enabled.
			BindContextMenuVisibility(doorContextMenu.TemporaryUnlock, temporaryUnlockButton, new BooleanToENVisibilityConverter());
			BindContextMenuVisibility(relayContextMenu.TemporaryActivate, temporaryActivateButton, new BooleanToENVisibilityConverter());
			BindContextMenuVisibility(inputContextMenu.TemporaryNoSupervision, temporaryNoSupervisionButton, new BooleanToENVisibilityConverter());
		}

		/// <summary>
		/// The three temporary commands run on the map item currently selected in mapControl; the
		/// button is disabled for the call and re-enabled afterwards.
		/// </summary>
		public void InitializeCommands()
		{
			this.Command(viewModel, m =>
				{
					return new System.Action(() =>
					{
						temporaryUnlockButton.Enabled = false;
						mapControl.SelectedMapItem.ExecuteCommand(DoorCommandType.TemporaryUnlock);
						temporaryUnlockButton.Enabled = true;
					});
				})
				.ClickOn(temporaryUnlockButton, true);

			this.Command(viewModel, m =>
				{
					return new System.Action(() =>
					{
						temporaryActivateButton.Enabled = false;
						mapControl.SelectedMapItem.ExecuteCommand(RelayCommandType.TemporaryActivate);
						temporaryActivateButton.Enabled = true;
					});
				})
				.ClickOn(temporaryActivateButton, true);

			this.Command(viewModel, m =>
				{
					return new System.Action(() =>
					{
						temporaryNoSupervisionButton.Enabled = false;
						mapControl.SelectedMapItem.ExecuteCommand(InputCommandType.TemporaryNoSupervision);
						temporaryNoSupervisionButton.Enabled = true;
					});
				})
				.ClickOn(temporaryNoSupervisionButton, true);

			// The delete button is disabled while the confirmation dialog is open; only an Ok
			// result deletes the selected map and reloads the page, and ReloadPageAsync clears
			// IsBusy at its end.
			this.Command(viewModel, m =>
				{
					return new System.Action(async () =>
					{
						try
						{
							deleteButton.Enabled = false;
							var result = ApplicationContext.Current.WindowManager.ShowDeleteConfirmation(null, SR.DeleteMap, SR.DoYouWantToDeleteThisMap);
							deleteButton.Enabled = true;
							if (result.WindowResult == ENWindowResult.Ok)
							{
								IsBusy = true;
								await m.DeleteMapAsync(m.SelectedId, CancellationToken);
								// Called with the default graphicId of 0.
								await ReloadPageAsync();
							}
						}
						catch (OperationCanceledException)
						{
						}
					});
				})
				.ClickOn(deleteButton);

			Command(() =>
			{
				Navigation.PushView(() => new MapBuilderView());
			})
			.ClickOn(addButton, true);

			Command(() =>
			{
				// Edit opens the builder on the map currently shown by mapControl; duplicate below
				// also passes its background image.
				Navigation.PushView(() => new MapBuilderView(mapControl.Map));
			})
			.ClickOn(editButton, true);

			Command(() =>
			{
				Navigation.PushView(() => new MapBuilderView(mapControl.Map, mapControl.BackgroundImage));
			})
			.ClickOn(duplicateButton, true);

            // Entering fullscreen attaches the key handler so Escape can leave it, and shows the
            // exit button on the map itself.
            Command(() =>
            {
				AddKeyEventToWindow();
				viewModel.ShowMapFullscreen = true;
				mapControl.ShowFullscreenExitButton = true;
			})
            .ClickOn(fullScreenButton, true);
		}

		/// <summary>
		/// Each selection change calls Cancel(true), discards the current map control and builds a
		/// fresh one for viewModel.SelectedId; cancellation of that load is swallowed.
		/// </summary>
		private async void SelectedMapChanged(object sender, EventArgs e)
		{
			Cancel(true);
			try
			{
				InitializeMapControl();

				mapControl.IsBusy = true;
				await mapControl.InitializeAsync(viewModel.SelectedId);
				mapControl.IsBusy = false;
			}
			catch (OperationCanceledException)
			{
			}
		}

		/// <summary>
		/// Items without a MapListItemViewModel tag are ignored; menus are reset before switching
		/// maps so the temporary buttons reflect the new map, and the map's GraphicId becomes the
		/// selection.
		/// </summary>
		private void Selection_Selected(NSelectEventArgs<NListBoxItem> arg)
		{
			if (!(arg.Item.Tag is MapListItemViewModel item))
			{
				return;
			}
			
			ResetContextMenus();
			viewModel.DefaultSelection = item.Map.GraphicId;
			item.IsSelected = true;
		}

		/// <summary>
		/// Dispatches on the map item's DoubleClick action code: some cases show a dialog, some run
		/// a context menu command on the item id, and any other code is handed to the view model.
		/// </summary>
		private async void MapControl_MapItemDoubleClick(object sender, EventArgs e)
		{
			if (sender is MapItemControl mapItemControl)
			{
				try
				{
					switch (mapItemControl.MapItem.DoubleClick)
					{
						case (int)MapItemModel.DoubleClickAction.NoAction:
							ApplicationContext.Current.WindowManager.ShowWarning(SR.DoubleClickAction, SR.NoDoubleClickWarning);
							break;
						case (int)MapItemModel.DoubleClickAction.ShowFullStatus:
							ContextMenus.ShowFullStatus(mapItemControl.MapItem.Id, CancellationToken);
							break;

						case (int)MapItemModel.DoubleClickAction.Display:
						{
							await contextMenus?.MapContextMenu.ExecuteCommandAsync(mapItemControl.MapItem.Id, MapCommandType.Display, CancellationToken, this);
							break;
						}
						case (int)MapItemModel.DoubleClickAction.VideoView:
						{
							await contextMenus?.VideoViewContextMenu.ExecuteCommandAsync(mapItemControl.MapItem.Id, VideoViewCommandType.Display, CancellationToken);
							break;
						}
						case (int)MapItemModel.DoubleClickAction.Camera:
						{
							await contextMenus?.CameraContextMenu.ExecuteCommandAsync(mapItemControl.MapItem.Id, CameraCommandType.Display, CancellationToken);
							break;
						}
						case (int)MapItemModel.DoubleClickAction.DoorLastAccess:
							ContextMenus.ShowLastAccess(mapItemControl.MapItem.Id, DoorTypes.Door);
							break;
						case (int)MapItemModel.DoubleClickAction.ElevatorLastAccess:
							ContextMenus.ShowLastAccess(mapItemControl.MapItem.Id, DoorTypes.Elevator);
							break;
						default:
							await viewModel.ExecuteDoubleClick(mapItemControl.MapItem, CancellationToken);
							break;
					}
				}
				catch (ComponentDoesNotExistException)
				{
					// Raised when the item's target no longer exists; the modal replaces an
					// unhandled error.
					ApplicationContext.Current.WindowManager.ShowComponentDoesNotExistModal();
				}
				catch (OperationCanceledException)
				{
				}
			}
		}

		private void MapControl_ExitFullScreen(object sender, EventArgs e)
		{
			viewModel.ShowMapFullscreen = false;
		}

		/// <summary>
		/// Acts only on Escape while fullscreen; it detaches itself, clears the fullscreen flag and
		/// hides the map's exit button, so a later fullscreen click must attach it again.
		/// </summary>
		private void MainPanel_KeyDown(NKeyEventArgs arg)
		{
			if (viewModel.ShowMapFullscreen && arg.Key.Code == ENKeyCode.Escape)
			{
				RemoveKeyEventFromWindow();
				viewModel.ShowMapFullscreen = false;
				mapControl.ShowFullscreenExitButton = false;
			}
		}

		/// <summary>
		/// Rebuilds the map control and list after the view model is reset to graphicId; the key
		/// handler is removed before being added so the window holds one subscription even if it
		/// was already attached.
		/// </summary>
		public async Task ReloadPageAsync(int graphicId = 0)
		{
			IsBusy = true;
			InitializeMapControl();
			await viewModel.ResetViewModelAsync(CancellationToken, graphicId);
			InitializeMapListBox();
			RemoveKeyEventFromWindow();
			AddKeyEventToWindow();
			IsBusy = false;
		}

		public override NWidget GetLeftSideBarWidget()
		{
			return leftColumnPanel;
		}

		public override NWidget GetTopWidget()
		{
			return topBarPanel;
		}

		public override NWidget GetCenterWidget()
		{
			return mainPanel;
		}

		/// <summary>
		/// Detaches from the window first so the window's KeyDown event keeps no delegate to this
		/// disposed view.
		/// </summary>
		protected override void DisposeManagedResources()
		{
			RemoveKeyEventFromWindow();
			base.DisposeManagedResources();
		}

		/// <summary>
		/// Does nothing until mainPanel is attached to a window, so calls made before the view is
		/// shown have no effect.
		/// </summary>
		private void RemoveKeyEventFromWindow()
		{
			if (mainPanel != null && mainPanel.OwnerWindow != null)
			{
				mainPanel.OwnerWindow.KeyDown -= MainPanel_KeyDown;
			}
		}

		private void AddKeyEventToWindow()
		{
			if (mainPanel != null && mainPanel.OwnerWindow != null)
			{
				mainPanel.OwnerWindow.KeyDown += MainPanel_KeyDown;
			}
		}

		#region Components

		/// <summary>
		/// Builds the widget tree once; the map control and the map list are added later and
		/// rebuilt on each reload.
		/// </summary>
		private void InitializeComponents()
		{
			// Main Panel
			mainPanel = new NDockPanel();
			mainPanel.VerticalPlacement = ENVerticalPlacement.Fill;
			mainPanel.HorizontalPlacement = ENHorizontalPlacement.Fill;

			//Action bar (Buttons at top)
			actionBarPanel = new NStackPanel
			{
				HorizontalSpacing = 10,
				Direction = ENHVDirection.LeftToRight,
				UserClass = "CommonActionBar"
			};

			// All common components
			topBarPanel = new NStackPanel();
			// FillMode Last gives the leftover width to the last child, topRightGreyBar, so its
			// right-to-left buttons line up at the right edge.
			topGreyBar = new NStackPanel
			{
				HorizontalSpacing = 10,
				UserClass = "CommonTopBar",
				Direction = ENHVDirection.LeftToRight,
				FillMode = ENStackFillMode.Last
			};
			topLeftGreyBar = new NStackPanel
			{
				HorizontalSpacing = 10,
				Direction = ENHVDirection.LeftToRight
			};
			// Laid out right to left, so temporaryActivateButton, added first, sits at the far
			// right.
			topRightGreyBar = new NStackPanel
            {
				HorizontalSpacing = 10,
                Direction = ENHVDirection.RightToLeft
			};

			// Left
			leftColumnPanel = new NDockPanel
			{
				UserClass = "AutoCompleteSideBar"
			};

			autoCompleteSearchBox = CreateControl(() => new AutoCompleteControl(null, null, SR.SearchHint));
			// Searches as the user types rather than on submit.
			autoCompleteSearchBox.AutoSearchType = AutoSearchOption.OnTyping;
			autoCompleteSearchBox.GetWidget().HorizontalPlacement = ENHorizontalPlacement.Fill;

			addButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Add);

			editButton = new CImageSecondaryButton(CResources.Image_Various_edit_normal_small_png, SR.Edit)
			{
				InverseImage = CResources.Image_Various_edit_inverse_small_png
			};

			duplicateButton = new CImageSecondaryButton(CResources.Image_Various_duplicate_normal_small_png, SR.Duplicate)
			{
				InverseImage = CResources.Image_Various_duplicate_inverse_small_png
			};

			deleteButton = new CImageSecondaryButton(CResources.Image_Various_bin_normal_small_png, SR.Delete)
			{
				InverseImage = CResources.Image_Various_bin_inverse_small_png
			};

			fullScreenButton = new CImageSecondaryButton(CResources.Image_Various_full_screen_normal_small_png)
			{
                UserClass = "MapFullscreenButton",
				InverseImage = CResources.Image_Various_full_screen_inverse_small_png,
			};
			fullScreenButton.ImageBox.PreferredSize = new NSize(21, 21);
			mapNameLabel = new CH1Label();

			temporaryActivateButton = new CSecondaryButton
            {
                UserClass = "MapTempButton"
			};

			temporaryActivatePanel = new NStackPanel
			{
				Direction = ENHVDirection.LeftToRight,
				HorizontalSpacing = 10
			};
			// The "00:00:00" mask with prompt '0' shows unfilled digits as zeros and matches the
			// hh:mm:ss text written by BindTimerText; the unlock and no-supervision boxes below
			// are set up the same way.
			temporaryActivateMaskedTextBox = new NMaskedTextBox
			{
                UserClass = "MapMaskedTextBox",
                Mask = "00:00:00",
				PromptChar = '0'
			};
			temporaryActivatePanel.Add(new NLabel(SR.TemporaryActivate));
			temporaryActivatePanel.Add(temporaryActivateMaskedTextBox);
			// The button's content is the label plus the timer box, so the duration is edited
			// inside the button.
			temporaryActivateButton.Content = temporaryActivatePanel;

			temporaryNoSupervisionButton = new CSecondaryButton
            {
                UserClass = "MapTempButton"
			};
			temporaryNoSupervisionPanel = new NStackPanel
			{
				Direction = ENHVDirection.LeftToRight,
				HorizontalSpacing = 10
			};
			temporaryNoSupervisionMaskedTextBox = new NMaskedTextBox
			{
                UserClass = "MapMaskedTextBox",
                Mask = "00:00:00",
				PromptChar = '0'
			};
			temporaryNoSupervisionPanel.Add(new NLabel(SR.TemporaryNoSupervision));
			temporaryNoSupervisionPanel.Add(temporaryNoSupervisionMaskedTextBox);
			temporaryNoSupervisionButton.Content = temporaryNoSupervisionPanel;

			temporaryUnlockButton = new CSecondaryButton
            {
                UserClass = "MapTempButton"
			};

			temporaryUnlockPanel = new NStackPanel
			{
				Direction = ENHVDirection.LeftToRight,
				HorizontalSpacing = 10
			};
			temporaryUnlockMaskedTextBox = new NMaskedTextBox
			{
                UserClass = "MapMaskedTextBox",
                Mask = "00:00:00",
				PromptChar = '0'
			};
			temporaryUnlockPanel.Add(new NLabel(SR.TemporaryUnlock));
			temporaryUnlockPanel.Add(temporaryUnlockMaskedTextBox);
			temporaryUnlockButton.Content = temporaryUnlockPanel;

			//Add all left
			actionBarPanel.Add(WrapToAllowVerticalCenter(addButton));
			actionBarPanel.Add(WrapToAllowVerticalCenter(editButton));
			actionBarPanel.Add(WrapToAllowVerticalCenter(duplicateButton));
			actionBarPanel.Add(WrapToAllowVerticalCenter(deleteButton));

			topLeftGreyBar.Add(WrapToAllowVerticalCenter(fullScreenButton));
			topLeftGreyBar.Add(WrapToAllowVerticalCenter(mapNameLabel));

			topRightGreyBar.Add(WrapToAllowVerticalCenter(temporaryActivateButton));
			topRightGreyBar.Add(WrapToAllowVerticalCenter(temporaryUnlockButton));
			topRightGreyBar.Add(WrapToAllowVerticalCenter(temporaryNoSupervisionButton));

			topGreyBar.Add(topLeftGreyBar);
			topGreyBar.Add(topRightGreyBar);

			topBarPanel.Add(actionBarPanel);
			topBarPanel.Add(topGreyBar);

			leftColumnPanel.Add(autoCompleteSearchBox, ENDockArea.Top);
			
			noResultsFound = new CH3Label(SR.NoResultsFound)
			{
                TextAlignment = ENContentAlignment.TopCenter,
				HorizontalPlacement = ENHorizontalPlacement.Center,
                UserClass = "Italic"
			};
			leftColumnPanel.Add(new NLabel(), ENDockArea.Center);
			leftColumnPanel.Add(noResultsFound, ENDockArea.Center);

			// Both splash panels and, later, the map control share the center dock area; their
			// bound visibility decides which one shows.
			noMapSelectedSplashPanel = new NSingleVisiblePanel();
			noMapSelectedSplashPanel.HorizontalPlacement = ENHorizontalPlacement.Fill;
			noMapSelectedSplashPanel.VerticalPlacement = ENVerticalPlacement.Fill;
			noMapSelectedReminderLabel = new CH1Label(SR.SelectMapOrAddToContinue)
			{
				HorizontalPlacement = ENHorizontalPlacement.Center,
				VerticalPlacement = ENVerticalPlacement.Center,
				TextAlignment = ENContentAlignment.MiddleCenter,
                UserClass = "Italic"
			};
			noMapSelectedSplashPanel.Add(noMapSelectedReminderLabel);

			noMapSplashPanel = new NSingleVisiblePanel();
			noMapSplashPanel.HorizontalPlacement = ENHorizontalPlacement.Fill;
			noMapSplashPanel.VerticalPlacement = ENVerticalPlacement.Fill;
			// The two resource strings are joined with a newline so they show on two lines.
			noMapReminderLabel = new CH1Label(SR.NoMapsInSystem + "\n" + SR.SelectAddContinue)
			{
				HorizontalPlacement = ENHorizontalPlacement.Center,
				VerticalPlacement = ENVerticalPlacement.Center,
				TextAlignment = ENContentAlignment.MiddleCenter,
                UserClass = "Italic"
			};
			noMapSplashPanel.Add(noMapReminderLabel);

			// Build panel
			mainPanel.Add(this.noMapSplashPanel, ENDockArea.Center);
			mainPanel.Add(noMapSelectedSplashPanel, ENDockArea.Center);
		}

		/// <summary>
		/// Removes the previous control, creates a new one with the shared context menus, hooks its
		/// events and binds its visibility to IsMapInSystem; it is called from Created,
		/// SelectedMapChanged and ReloadPageAsync, so each new instance gets its own binding.
		/// </summary>
		private void InitializeMapControl()
		{
			RemoveControl(mapControl);
			mapControl = CreateControl(() => new MapControl(contextMenus));
			mapControl.MapItemDoubleClick += MapControl_MapItemDoubleClick;
			mapControl.ExitFullScreenClick += MapControl_ExitFullScreen;
			this.Binding(viewModel, (MapViewModel model) => model.IsMapInSystem)
				.On(mapControl.GetWidget(), w => w.Visibility)
				.Converter(new BooleanToENVisibilityConverter())
				.OneWay();
			// mainPanel is checked for null before the control is added.
			mainPanel?.Add(mapControl.GetWidget(), ENDockArea.Center);
		}

		/// <summary>
		/// Rebuilds the list from a snapshot of viewModel.Maps, replacing the old list box in the
		/// left column.
		/// </summary>
		private void InitializeMapListBox()
		{
			mapListBox?.RemoveFromParent();
			mapListBox = null;
			mapListBox = new CListBox
			{
				HorizontalPlacement = ENHorizontalPlacement.Fill,
				VerticalPlacement = ENVerticalPlacement.Top,
				UserClass = "ListBoxSideBar"
			};
			mapListBox.Selection.Mode = ENSelectionMode.Single;
			mapListBox.Selection.Selected += Selection_Selected;

			//Load items
			var maps = viewModel.Maps.ToList();
			for (var i = 0; i < maps.Count; i++)
			{
				var item = new NListBoxItem(maps[i].Map.Description);
				item.Tag = maps[i];
				// A double-click opens the builder on the current map, or, if the map control is
				// still loading, sets NavigateToEditMap on the control instead.
				item.MouseDown += (NMouseButtonEventArgs args) =>
				{
					if (args.ButtonEvent == ENMouseButtonEvent.DoubleClick)
					{
						if (mapControl.IsLoading)
						{
							mapControl.NavigateToEditMap = true;
						}
						else
							Navigation.PushView(() => new MapBuilderView(mapControl.Map));
					}
				};
				mapListBox.Items.Add(item);
				// Each entry's visibility follows its own view model, which is how filtering hides
				// entries without rebuilding the list.
				this.Binding(maps[i], (MapListItemViewModel model) => model.Visibility)
					.On(item, w => w.Visibility)
					.OneWay();

				// Highlights the entry whose GraphicId equals the view model's SelectedId; if none
				// matches, nothing is selected.
				if (viewModel.SelectedId == maps[i].Map.GraphicId)
				{
					mapListBox.Selection.SingleSelect(item);
				}
			}

			// Hides the whole list when the filter finds nothing, leaving the "no results" label
			// visible.
			this.Binding(viewModel, (MapViewModel model) => model.ResultsFound)
				.On(mapListBox, w => w.Visibility)
				.Converter(new BooleanToENVisibilityConverter())
				.OneWay();

			leftColumnPanel.Add(mapListBox, ENDockArea.Center);
		}

		#region Helper Methods
		/// <summary>
		/// Wraps a widget in a left-to-right stack panel centered vertically, so its content
		/// centers within the bar.
		/// </summary>
		private static NWidget WrapToAllowVerticalCenter(NWidget widget)
		{
			var wrapper = new NStackPanel
			{
				Direction = ENHVDirection.LeftToRight,
				VerticalPlacement = ENVerticalPlacement.Center
			};
			wrapper.Add(widget);
			return wrapper;
		}

		private void BindContextMenuVisibility(ContextMenuItemModel contextMenu, NWidget widget, TypeConverter converter)
		{
			this.Binding(contextMenu, (ContextMenuItemModel m) => m.Enabled)
				.On(widget, b => b.Visibility)
				.Converter(converter)
				.OneWay();
		}

		/// <summary>
		/// Binds a TimeSpan timer two-way to a masked box as hh:mm:ss text; the colons are escaped
		/// as TimeSpan format strings require.
		/// </summary>
		private void BindTimerText(NMaskedTextBox textBox, System.Linq.Expressions.Expression<Func<MapViewModel, TimeSpan>> property)
		{
			this.Binding(viewModel, property)
				.On(textBox, t => t.Text)
				.Converter(new TimeSpanToStringConverter("hh\\:mm\\:ss"))
				.TwoWay();
		}
		#endregion

		#endregion
	}
}
