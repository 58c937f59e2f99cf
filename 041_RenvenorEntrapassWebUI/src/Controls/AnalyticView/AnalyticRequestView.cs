using Nevron.Nov.Layout;
using Nevron.Nov.Text;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;
using static Renvenor.Entrapass.Web.UI.Tabs.TabViewBase;

namespace Renvenor.Entrapass.Web.UI.Controls.AnalyticView
{
    /// <summary>
    /// AnalyticRequestView is a windowView that asks the user whether usage data may be collected.
    /// </summary>
    public class AnalyticRequestView : WindowViewBase
    {
        /// <summary>
        /// Initializes a new instance of the AnalyticRequestView class
        /// </summary>
        private AnalyticRequestView()
            : base("Analytic Request View")
        {
            Initialize();
        }

        /// <summary>
        /// Initializes the Viewmodel and the components and the bindings.
        /// </summary> 
        private void Initialize()
        {
            // The view model must exist before the bindings and the components must exist before
            // the checkbox is bound.
            viewModel = new AnalyticRequestViewModel();
            InitializeComponents();
            InitializeBindings();
        }

        /// <summary>
        /// Binds the AllowDataCollection in the Viewmodel with the checkbox.
        /// </summary>
        private void InitializeBindings()
        {
            // Two-way, so checking the box changes AllowDataCollection, which is what is saved on
            // OK.
            Binding<AnalyticRequestViewModel, bool>(viewModel, m => m.AllowDataCollection)
                .On(checkBox, c => c.Checked).TwoWay();
        }

        /// <summary>
        /// Creates a new AnalyticRequestView and sets the window to modal.
        /// </summary>
        public static void Show()
        {
            AnalyticRequestView analyticRequestViewView = ViewManager.Create(() => new AnalyticRequestView());
            NativeWindowViewModel viewModel = new NativeWindowViewModel(analyticRequestViewView)
            {
                Modal = true,
                OkCancel = true,
                Width = 450,
                Height = 180
            };
            // Close and Cancel are removed, leaving OK as the only way out, so the choice is saved
            // whenever the result is Ok.
            viewModel.TitleBar.HasCloseButton = false;
            viewModel.Footer.OkCancel.CancelButton.Visibility = ENVisibility.Collapsed;
            viewModel.TitleBar.Title = SR.AnalyticTitle;
            // The window is modal, so the result is checked only after the user has closed it.
            ApplicationContext.Current.WindowManager.Show(viewModel);
            if (viewModel.WindowResult == ENWindowResult.Ok)
            {
                // The choice is written only on OK; any other result leaves the stored settings
                // unchanged.
                analyticRequestViewView.viewModel.SaveAnalyticSettings();
            }
        }

        /// <summary>
        /// Overrides GetContentWidget which returns the mainPanel
        /// </summary>
        /// <returns>returns the content widget</returns>
        protected override NWidget GetContentWidget()
        {
            return mainPanel;
        }

        /// <summary>
        /// Instantiates the mainPanel, and the checkbox and added the pairStack to the mainPanel
        /// </summary>
        private void InitializeComponents()
        {
            mainPanel = new NStackPanel
            {
                FillMode = ENStackFillMode.Middle,
            };

            checkBox = new CCheckbox(SR.AnalyticMessage);

            pairStack = new NStackPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center
            };
            pairStack.Add(checkBox);
            mainPanel.Add(pairStack);
        }

        AnalyticRequestViewModel viewModel;
        NStackPanel mainPanel;
        NStackPanel pairStack;
        CCheckbox checkBox;
    }

    /// <summary>
    /// View Model of the AnalyticRequestView
    /// </summary>
    public class AnalyticRequestViewModel : ViewModelBase
    {
        // This is the property that binds to the checkbox
        /// <summary>
        /// Gets and Sets the AllowDataCollection
        /// </summary>
        public bool AllowDataCollection
        { 
            get { return GetProperty<bool>("AllowDataCollection"); }
            set { SetProperty(value, "AllowDataCollection"); }
        }

        /// <summary>
        /// Saves the allowTracking into the analytics and called for saving the AppConfig
        /// </summary>
        public void SaveAnalyticSettings()
        {
            // Both the stored config and the live analytics object are updated, so the choice
            // applies now and after restart.
            ApplicationContext.Current.AppConfig.AllowTracking = AllowDataCollection;
            ApplicationContext.Current.Analytics.AllowTracking = AllowDataCollection;
            // The save is started but not awaited, so a failure does not reach this caller.
            ApplicationContext.Current.AppConfigService.SaveAppConfigAsync(ApplicationContext.Current.AppConfig);
        }
    }
}
