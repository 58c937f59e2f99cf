/*
 * Builds the component report's type step, with a report type selector on top and, beneath it, a
 * container holding the access level and card type option controls. All three child controls share
 * the one ComponentReportViewModel passed in. The view model's visibility properties decide,
 * through one-way bindings, whether the lower container and each option control are shown.
 * Components must be created before the bindings are set up, because the bindings target those
 * widgets.
 */
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Nevron.Nov.UI.Windows;
using System.Linq.Expressions;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Reports;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.Report.CardHolder.ReportType;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.Component
{
    public class ComponentReportTypeControl : ControlBase
    {
        private ComponentReportViewModel viewModel;
        private NStackPanel contentStackPanel;
        private ComponentReportTypeSelectorControl componentReportTypeSelectorControl;
        private AccessLevelControl accessLevelReportTypeControl;
        private CardTypeControl cardTypeReportTypeControl;
        private NStackPanel reportTypeControlStackPanel;

        public ComponentReportTypeControl(ComponentReportViewModel viewModel)
        {
            this.viewModel = viewModel;
            this.InitializeComponents();
            this.InitializeBindings();
        }

        private void InitializeBindings()
        {
            // The container's visibility and each option control's visibility are bound
            // separately, so the view model can hide the whole lower area or show just one of the
            // two options.
            this.Binding(viewModel, v => v.ReportTypeVisibility).On(this.reportTypeControlStackPanel, w => w.Visibility).OneWay();
            this.Binding(viewModel, v => v.AccessLevelReportTypeVisibility).On(this.accessLevelReportTypeControl.GetWidget(), w => w.Visibility).OneWay();
            this.Binding(viewModel, v => v.CardTypeReportTypeVisibility).On(this.cardTypeReportTypeControl.GetWidget(), w => w.Visibility).OneWay();
        }

        public override NWidget GetWidget()
        {
            return this.contentStackPanel;
        }

        /// <summary>
        /// Passes loading on to the two option controls only; the selector control is not asked to
        /// load anything here.
        /// </summary>
        public void LoadData()
        {
            this.accessLevelReportTypeControl.LoadData();
            this.cardTypeReportTypeControl.LoadData();
        }

        private void InitializeComponents()
        {
            this.contentStackPanel = new NStackPanel()
            {
                UserClass = "StackPanelBackgroundColorLightestGrey",
                HorizontalPlacement = ENHorizontalPlacement.Fit
            };

            // Each child gets the same view model instance, so the selector and the option
            // controls read and write one shared state.
            this.componentReportTypeSelectorControl = this.CreateControl(() => new ComponentReportTypeSelectorControl(this.viewModel));
            this.accessLevelReportTypeControl = this.CreateControl(() => new AccessLevelControl(this.viewModel));
            this.cardTypeReportTypeControl = this.CreateControl(() => new CardTypeControl(this.viewModel));

            this.contentStackPanel.Add(this.componentReportTypeSelectorControl);

            // Reuses the card holder report's container style for the option controls.
            this.reportTypeControlStackPanel = new NStackPanel()
            {
                UserClass = "CardHolderReportTypeSelectorContainer"
            };

            this.reportTypeControlStackPanel.Add(this.accessLevelReportTypeControl);
            this.reportTypeControlStackPanel.Add(this.cardTypeReportTypeControl);

            this.contentStackPanel.Add(this.reportTypeControlStackPanel);
        }
    }
}
