/*
 * Renders one watchlist event as a row: a colored stripe on the left and, beside it, a panel with
 * date, time and elapsed time above the event text and a description line. All text and the stripe
 * color come one-way from an EventListItemViewModel. A right click loads this event into the view
 * model's shared event-list context menu and shows it, and menu clicks are forwarded as command
 * types. When the view model reports the event expired, the row removes itself from its parent.
 */
using System;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Events;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Main.Watchlist.Controls.EventList;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Main.Watchlist.Controls.EventList;

public class EventListItemControl : ControlBase
{
	private EventListItemViewModel viewModel;
	private NStackPanel mainPanel;
	private NLabel dateLabel;
	private NLabel timeLabel;
	private NLabel timeElapsedLabel;
	private NLabel eventTextLabel;
	private NLabel eventDescription;
	private NStackPanel eventColorPanel;
	private NStackPanel eventInformationPanel;
	private NStackPanel timePanel;
	private ContextMenuControl contextMenu;
	private ContextMenuItemModel displayPlaybackMenuItem;
	private ContextMenuItemModel displayLiveMenuItem;
	private ContextMenuItemModel displayMapMenuItem;
	private NStackPanel timeLabelPanel;

	/// <summary>
	/// The widgets must exist before the context menu and bindings are set up, because the bindings
	/// target the labels and panels created here.
	/// </summary>
	public EventListItemControl(EventListItemViewModel viewModel)
	{
		this.viewModel = viewModel;
		InitializeComponents();
		InitializeContextMenu();
		InitializeBindings();
		mainPanel.MouseUp += MainPanel_MouseUp;
		// EventExpired is a delegate property, so += reads it, combines the handler and writes the
		// result back on the view model.
		this.viewModel.EventExpired += RemoveFromEventList;
	}

	private void MainPanel_MouseUp(NMouseButtonEventArgs arg)
	{
		// Runs on every mouse button release, so the shared menu holds this row's event before it
		// can be shown. Only the right button opens it.
		viewModel.ContextMenus.EventListContextMenu.Update(viewModel.EventInfoModel);
		if (arg.Button == ENMouseButtons.Right)
		{
			contextMenu.ShowContextMenuOnRightClick(arg);
		}
	}

	private void InitializeBindings()
	{
		this.Binding<EventListItemViewModel, string>(viewModel, (EventListItemViewModel vm) => vm.EventInfoModel.EventText).On(eventTextLabel, (NLabel t) => t.Text)
			.OneWay();
		this.Binding<EventListItemViewModel, string>(viewModel, (EventListItemViewModel vm) => vm.EventDescription).On(eventDescription, (NLabel t) => t.Text)
			.OneWay();
		this.Binding<EventListItemViewModel, string>(viewModel, (EventListItemViewModel vm) => vm.Date).On(dateLabel, (NLabel t) => t.Text)
			.OneWay();
		this.Binding<EventListItemViewModel, string>(viewModel, (EventListItemViewModel vm) => vm.Time).On(timeLabel, (NLabel t) => t.Text)
			.OneWay();
		// The format string escapes the colon, as TimeSpan custom formats require, so elapsed time
		// is shown as hours and minutes.
		this.Binding<EventListItemViewModel, TimeSpan>(viewModel, (EventListItemViewModel vm) => vm.TimeElapsed).On(timeElapsedLabel, (NLabel t) => t.Text).Converter(new TimeSpanToStringTimeElapsedConverter("hh\\:mm"))
			.OneWay();
		// The event's color string is converted into the fill of the left stripe.
		this.Binding<EventListItemViewModel, string>(viewModel, (EventListItemViewModel vm) => vm.EventInfoModel.Color).On(eventColorPanel, (NStackPanel t) => t.BackgroundFill).Converter(new StringToNColorFillConverter())
			.OneWay();
	}

	public override NWidget GetWidget()
	{
		return mainPanel;
	}

	private void InitializeContextMenu()
	{
		// Created through CreateControl from the menu held by the view model's
		// EventListContextMenu.
		contextMenu = this.CreateControl(() => new ContextMenuControl(viewModel.ContextMenus.EventListContextMenu.ContextMenu, false, true));
		contextMenu.Click += ContextMenu_Click;
	}

	private async void ContextMenu_Click(object sender, ContextMenuEventArgs e)
	{
		// The clicked item's Tag holds an EventListCommandType. The command runs against this
		// row's event with the control's CancellationToken.
		await viewModel.ContextMenus.EventListContextMenu.ExecuteCommandAsync(viewModel.EventInfoModel, (HardwareSetup.ContextMenus.EventListCommandType)e.Item.Tag, CancellationToken);
	}

	private void RemoveFromEventList(object sender, EventArgs e)
	{
		// Detaches the whole row, so it disappears from whatever panel holds it.
		mainPanel.RemoveFromParent();
	}

	private void InitializeComponents()
	{
		mainPanel = new NStackPanel
		{
			Direction = ENHVDirection.LeftToRight,
			UserClass = "WatchListEventItem",
			FillMode = ENStackFillMode.EqualDistribution,
			FitMode = ENStackFitMode.None
		};
		eventColorPanel = new NStackPanel
		{
			UserClass = "WatchListEventColorPanel"
		};
		eventInformationPanel = new NStackPanel
		{
			Direction = ENHVDirection.TopToBottom,
			VerticalPlacement = ENVerticalPlacement.Top,
			UniformHeights = ENUniformSize.None,
			UserClass = "WatchListEventItemInformationPanel"
		};
		timePanel = new NStackPanel
		{
			Direction = ENHVDirection.LeftToRight,
			FillMode = ENStackFillMode.EqualDistribution,
			UserClass = "WatchListEventTimePanel"
		};
		dateLabel = new NLabel
		{
			UserClass = "WatchListEventDateLabel"
		};
		timeLabel = new NLabel
		{
			UserClass = "WatchListEventTimeLabel"
		};
		timeElapsedLabel = new NLabel
		{
			UserClass = "WatchListEventTimeLabel"
		};
		timePanel.Add(dateLabel);
		timePanel.Add(timeLabel);
		// Right-to-left direction pushes the elapsed-time label to the far end of the time row.
		timeLabelPanel = new NStackPanel
		{
			Direction = ENHVDirection.RightToLeft
		};
		timeLabelPanel.Add(timeElapsedLabel);
		timePanel.Add(timeLabelPanel);
		eventTextLabel = new NLabel
		{
			TextWrapMode = ENTextWrapMode.None,
			HorizontalPlacement = ENHorizontalPlacement.Fit
		};
		eventDescription = new NLabel
		{
			TextWrapMode = ENTextWrapMode.None,
			UserClass = "WatchListEventItemDeviceNameLabel"
		};
		// The info panel's width is the row width minus the color stripe before it, so the two
		// together fill the row.
		eventInformationPanel.SetFx(NBoxElement.PreferredWidthProperty, "$Parent.Width - $PrevSibling.Width");
		// These three children take the info panel's width minus its left and right padding. With
		// wrapping off, long event text stays on one line.
		timePanel.SetFx(NBoxElement.PreferredWidthProperty, "$Parent.Width - $Parent.Padding.Left - $Parent.Padding.Right");
		eventTextLabel.SetFx(NBoxElement.PreferredWidthProperty, "$Parent.Width - $Parent.Padding.Left - $Parent.Padding.Right");
		eventDescription.SetFx(NBoxElement.PreferredWidthProperty, "$Parent.Width - $Parent.Padding.Left - $Parent.Padding.Right");
		eventInformationPanel.Add(timePanel);
		eventInformationPanel.Add(eventTextLabel);
		eventInformationPanel.Add(eventDescription);
		mainPanel.Add(eventColorPanel);
		mainPanel.Add(eventInformationPanel);
	}
}
