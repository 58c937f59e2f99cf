/*
 * Hosts the final step of a report, holding a panel that wraps a CompletedControl table and a
 * panel that wraps the EmailCompletedControl confirmation. Both children are built around the same
 * ReportViewModel as this control. Which panel shows is driven by the view model's
 * TablePanelVisibility and EmailCompletePanelVisibility through one-way bindings, so this control
 * never toggles them itself. LoadTable only forwards to the inner CompletedControl. Components are
 * created before bindings because both bindings target panels built in InitializeComponents.
 */
using Nevron.Nov.DataFormats;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.NOV;
using Nevron.Nov;
using Nevron.Nov.Formatters;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.Table;
using Nevron.Nov.Text;
using System.Linq;
using System.Net.Http;
using Nevron.Nov.Presentation;
using static Nevron.Nov.UI.NEnvironment;
using Nevron.Nov.Host.Wpf;
using Nevron.Nov.Diagnostics;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.CommonControls
{
    public class EventCompletedControl : ControlBase
    {
        #region Fields
        /// <summary>
        /// Passed unchanged to both child controls, so this control and its children read one
        /// shared state.
        /// </summary>
        private ReportViewModel viewModel;
        private NStackPanel mainPanel;
        private NStackPanel tablePanel;
        private NStackPanel emailPanel;
        private CompletedControl completedControl;
        private EmailCompletedControl emailCompletedControl;
        #endregion

        public EventCompletedControl(ReportViewModel viewModel)
        {
            this.viewModel = viewModel;
            InitializeComponents();
            InitializeBindings();
        }

        private void InitializeBindings()
        {
            // The email panel is created Collapsed in InitializeComponents; that is only its
            // starting value, and after binding the view model's EmailCompletePanelVisibility
            // controls it.
            Binding(viewModel, m => m.EmailCompletePanelVisibility)
                .On(emailPanel, t => t.Visibility)
                .OneWay(true);

            // Table panel visibility is likewise set only from the view model, independently of
            // the email panel; nothing here keeps the two mutually exclusive.
            Binding(viewModel, m => m.TablePanelVisibility)
                .On(tablePanel, t => t.Visibility)
                .OneWay(true);
        }

        #region Public Methods

        /// <summary>
        /// Delegates straight to the child CompletedControl and has no effect on the email panel.
        /// </summary>
        public void LoadTable()
        {
            completedControl.LoadTable();
        }

        public override NWidget GetWidget()
        {
            return mainPanel;
        }
        #endregion

        #region Non-Public Methods
        private void InitializeComponents()
        {
            mainPanel = new NStackPanel()
            {
                UserClass = "QuickReportCompleteStepContainer",
                FillMode = ENStackFillMode.Fill,
                FitMode = ENStackFitMode.Fill
            };
            tablePanel = new NStackPanel
            {
                UserClass = "QuickReportCompleteTableContainer",
                FillMode = ENStackFillMode.Fill,
                FitMode = ENStackFitMode.Last,
            };
            emailPanel = new NStackPanel
            {
                UserClass = "QuickReportCompleteEmailContainer",
                Visibility = ENVisibility.Collapsed,
                FillMode = ENStackFillMode.Fill,
                FitMode = ENStackFitMode.Last
            };

            // CreateControl receives factories rather than finished instances; both children are
            // constructed with this control's viewModel.
            emailCompletedControl = this.CreateControl(() => new EmailCompletedControl(viewModel));
            completedControl = this.CreateControl(() => new CompletedControl(viewModel));

            tablePanel.Add(completedControl);
            emailPanel.Add(emailCompletedControl);

            // The table panel is added before the email panel, so when both are visible the table
            // comes first.
            mainPanel.Add(tablePanel);
            mainPanel.Add(emailPanel);
        }
        #endregion
    }
}
