/*
 * Shows an options section with a title and one checkbox for allowing data collection. The
 * checkbox is bound two-way to OptionsAnalyticViewModel.AllowDataCollection. Clicking it also runs
 * SetDataCollectionSetting, which writes the value to the application configuration and to
 * analytics. The control returns its root stack panel, which is built in the constructor before
 * the bindings are set up.
 */
using System.Linq.Expressions;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Main.Options.Analytic
{
    public class OptionsAnalyticControl : ControlBase 
    {
        private readonly OptionsAnalyticViewModel viewModel;

        public OptionsAnalyticControl()
        {
            this.viewModel = new OptionsAnalyticViewModel();
            this.InitializeControl();
            // Bindings need the checkbox, so InitializeControl must run first.
            this.InitializeBindings();
        }

        private void InitializeBindings()
        {
            // AllowDataCollection
            this.Binding( this.viewModel, m => m.AllowDataCollection )
                .On( this.allowDataCollectionCheckbox, c => c.Checked )
                .TwoWay();

            // The command reads AllowDataCollection, so it relies on the two-way binding having
            // pushed the checkbox's new state into the view model.
            this.Command( this.viewModel, m => m.SetDataCollectionSetting )
                .ClickOn( this.allowDataCollectionCheckbox );
        }

        private CH1Label analyticTitleLabel;
        private CCheckbox allowDataCollectionCheckbox;
        private NStackPanel mainPanel;
        private NStackPanel contentPanel;
        /// <summary>
        /// Returns the root panel, which the constructor has already built.
        /// </summary>
        public override NWidget GetWidget()
        {
            return this.mainPanel;
        }

        /// <summary>
        /// The root panel holds the title and then a content panel. The content panel stacks its
        /// children top to bottom and currently holds only the checkbox.
        /// </summary>
        private void InitializeControl()
        {
            this.analyticTitleLabel = new CH1Label( SR.AnalyticTitle );
            this.analyticTitleLabel.AddUserClass( "Separator" );
            this.allowDataCollectionCheckbox = new CCheckbox( SR.AnalyticMessage );
            this.mainPanel = new NStackPanel {UserClass = "OptionsMainContainer"};
            this.contentPanel = new NStackPanel {UserClass = "ScheduleAndSaveContent", Direction = ENHVDirection.TopToBottom, FillMode = ENStackFillMode.LabelTextBoxAndControl};
            this.contentPanel.Add(this.allowDataCollectionCheckbox);
            
            this.mainPanel.Add(this.analyticTitleLabel);
            this.mainPanel.Add(this.contentPanel);
        }
    }
}
