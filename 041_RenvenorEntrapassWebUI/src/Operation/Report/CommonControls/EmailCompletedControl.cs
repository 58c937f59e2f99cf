/*
 * Builds the confirmation view shown once a report has been queued for email: a header label with
 * the fixed queued-for-processing text, and below it a label that shows the view model's
 * EmailAddresses. The constructor creates the widgets before it binds them, because the binding
 * targets emailAddressLabel, which exists only after InitializeComponents. GetWidget hands the
 * outer panel to the owner, which places it in its own layout.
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
using System.Net.Http;
using Nevron.Nov.Presentation;
using static Nevron.Nov.UI.NEnvironment;
using Nevron.Nov.Host.Wpf;
using Nevron.Nov.Diagnostics;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.CommonControls
{
    public class EmailCompletedControl : ControlBase
    {
        #region Fields
        /// <summary>
        /// Shared view model passed in by the owner; the only property this control reads from it
        /// is EmailAddresses.
        /// </summary>
        private ReportViewModel viewModel;
        private NStackPanel mainPanel;
        private NStackPanel emailPanel;
        private CH3Label emailMessageLabel;
        private CH4Label emailAddressLabel;
        #endregion

        public EmailCompletedControl(ReportViewModel viewModel)
        {
            this.viewModel = viewModel;
            InitializeComponents();
            InitializeBindings();
        }

        private void InitializeBindings()
        {
            // One-way binding, so changes to EmailAddresses update the label text and nothing
            // flows back. It must run after InitializeComponents, because before that
            // emailAddressLabel is still null.
            Binding(viewModel, m => m.EmailAddresses)
            .On(emailAddressLabel, t => t.Text)
            .OneWay(true);
        }

        #region Public Methods

        public override NWidget GetWidget()
        {
            // Returns the outer container, which holds emailPanel, which in turn holds both
            // labels.
            return mainPanel;
        }
        #endregion

        #region Non-Public Methods
        private void InitializeComponents()
        {
            mainPanel = new NStackPanel
            {
                UserClass = "QuickReportEmailCompletedContainer"
            };
            emailPanel = new NStackPanel
            {
                UserClass = "QuickReportEmailCompletedPanel",
            };
            emailMessageLabel = new CH3Label(SR.ReportHasBeenQueuedForProcess)
            {
                TextAlignment = ENContentAlignment.MiddleCenter,
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center,
                UserClass = "QuickReportCompleteEmailHeader"
            };
            // Created with no text; its content comes only from the EmailAddresses binding.
            emailAddressLabel = new CH4Label()
            {
                TextAlignment = ENContentAlignment.MiddleCenter,
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center,
                UserClass = "QuickReportEmailLabelColor"
            };

            // The order of adding sets the stacking order, so the queued message sits above the
            // address text.
            emailPanel.Add(emailMessageLabel);
            emailPanel.Add(emailAddressLabel);
            mainPanel.Add(emailPanel);
        }

        #endregion

    }
}
