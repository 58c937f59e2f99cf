/*
 * Shows the report selection tab as a grid of four tiles, and pushes the matching report view when
 * a tile is selected. The custom report tile starts collapsed, and its visibility is bound one way
 * to the view model. Created asks the view model for the available custom reports, and the same
 * view model's list is later passed to the custom report view. The tab's content height is taken
 * from the grid's desired height, both when the view is built and whenever the tab changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.Text;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.AutoComplete;
using Renvenor.Entrapass.Web.UI.Controls.GridView;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Operation.Report.CardHolder;
using Renvenor.Entrapass.Web.UI.Operation.Report.Component;
using Renvenor.Entrapass.Web.UI.Operation.Report.CustomReport;
using Renvenor.Entrapass.Web.UI.Operation.Report.QuickReport;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;
using static Renvenor.Entrapass.Web.UI.Tabs.TabViewBase;

namespace Renvenor.Entrapass.Web.UI.Operation.Report
{
	public class ChooseReportView : TabViewBase
	{
		private ChooseReportViewModel viewModel;
		NStackPanel mainLayout;
		NStackPanel contentPanel;

		ChooseReportGridViewItem quickReportControl;
		ChooseReportGridViewItem cardHolderReportControl;
		ChooseReportGridViewItem componentReportControl;
		ChooseReportGridViewItem customReportControl;

		GridView gridView;

		public ChooseReportView() : base(ViewNameHelper.CreateViewName(ViewTopSection.Operation, ViewSubSection.Report, "Choose"))
		{
			// CustomReportVisibility starts as Collapsed, so the custom tile stays hidden until
			// the view model changes that property.
			viewModel = new ChooseReportViewModel
			{
				CustomReportVisibility = ENVisibility.Collapsed
			};
			// InitializeComponents must run before InitializeBindings, because the binding targets
			// the widget of customReportControl, which only exists after the components are built.
			InitializeComponents();
			InitializeBindings();
		}

		public override string Help { get => GetHelpFilePath.ReportView; set => base.Help = value; }

		/// <summary>
		/// Triggered directly after the view is finished loading
		/// </summary>
		public override async void Created()
		{
			// A cancelled load is swallowed and leaves the custom tile as it was. Other exceptions
			// are not caught here.
			try
			{
				await viewModel.GetAvailableCustomReports(CancellationToken);
			}
			catch (OperationCanceledException)
			{
			}
		}

		/// <summary>
		/// Setup bindings for using the ViewModel logic
		/// </summary>
		private void InitializeBindings()
		{
			// With a one-way binding, only the view model drives the custom tile's visibility; the
			// widget never writes back.
			Binding<ChooseReportViewModel, ENVisibility>(viewModel, m => m.CustomReportVisibility)
				.On(customReportControl.GetWidget(), t => t.Visibility).OneWay();
		}

		/// <summary>
		/// Only the first selected item counts, and it is matched by reference against the four
		/// tile fields. An empty selection gives null, which matches none of them, so nothing is
		/// pushed.
		/// </summary>
		private void GridView_SelectionClick(object sender, IEnumerable<GridViewItem> e)
		{
			GridViewItem item = e.FirstOrDefault();
			if (quickReportControl == item)
			{
				Navigation.PushView(() => new QuickReportView());
				return;
			}
			if (cardHolderReportControl == item)
			{
				Navigation.PushView(() => new CardHolderReportView());
				return;
			}
			if (componentReportControl == item)
			{
				Navigation.PushView(() => new ComponentReportView());
				return;
			}

			if (customReportControl == item)
			{
				// This passes whatever CustomReportList holds at click time, which is the list
				// loaded in Created if that load has finished.
				Navigation.PushView(() => new CustomReportView(viewModel.CustomReportList));
				return;
			}
		}

		private void ChooseReportView_TabChanged(NEventArgs args)
		{
			SetTabViewSize();
		}

		private void SetTabViewSize()
		{
			// The grid is measured at the tab's current width. For example, a desired height of
			// 500 forces a content height of 470, while a height of 0 stays 0.
			double height = this.gridView.DesiredHeightInTabViewBase(GetWidget().Width);
			if (height > 0) height = height - 30;
			ForceContentSize(0, height);
		}
		public override NWidget GetCenterWidget()
		{
			return mainLayout;
		}
		private void InitializeComponents()
		{
			mainLayout = new NStackPanel { VerticalPlacement = ENVerticalPlacement.Top, HorizontalPlacement = ENHorizontalPlacement.Center };
			contentPanel = new NStackPanel { VerticalPlacement = ENVerticalPlacement.Center, HorizontalPlacement = ENHorizontalPlacement.Center };
			gridView = CreateControl<GridView>(() => new GridView(false));
			gridView.PreventToggleUnselect = true;
			gridView.GetWidget().AddUserClass("GridView.ChooseReportGridView");

			quickReportControl = new ChooseReportGridViewItem(CResources.Image_Reports_quick_report_1_33_png,
															  SR.QuickReport,
															  SR.QuickReportButtonText,
															  true
															 );

			cardHolderReportControl = new ChooseReportGridViewItem(CResources.Image_Reports_cardholder_report_1_33_png,
																   SR.CardholderReport,
																   SR.CardHolderReportButtonText
																  );

			componentReportControl = new ChooseReportGridViewItem(CResources.Image_Reports_component_report_1_33_png,
																  SR.ComponentReport,
																  SR.ComponentReportButtonText
																  );

			customReportControl = new ChooseReportGridViewItem(CResources.Image_Reports_custom_report_1_33_png,
															   SR.CustomReportTitle,
															   SR.CustomReportButtonText
															  );

			List<ChooseReportGridViewItem> items = new List<ChooseReportGridViewItem>
			{
				quickReportControl,
				cardHolderReportControl,
				componentReportControl,
				customReportControl
			};
			// Removing each handler before adding it keeps it attached only once, so one click
			// cannot push a view twice.
			gridView.SelectionChanged -= GridView_SelectionClick;
			gridView.SelectionChanged += GridView_SelectionClick;
			TabChanged -= ChooseReportView_TabChanged;
			TabChanged += ChooseReportView_TabChanged;
			// Items are set and the grid refreshed before SetTabViewSize, so the measured height
			// includes the four tiles.
			gridView.Items = items;
			gridView.Refresh();
			SetTabViewSize();
			contentPanel.Add(gridView);
			mainLayout.Add(contentPanel);
		}
	}
}
