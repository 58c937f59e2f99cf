/*
 * Builds the home page, which centers the operator's picture above a welcome line and the
 * operator's name. The constructor takes the shared OperatorDockPanelViewModel from the
 * application context, builds the widget tree and then binds widget properties to the view model
 * one way. The bindings then keep the name label, the picture background and the placeholder
 * visibility in step with the view model. The order matters because SetBindings reads widget
 * fields that only InitializeComponents assigns.
 */
using System;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Main;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Home
{
    /// <summary>
    /// The home page
    /// </summary>
    /// <seealso cref="ViewBase" />
    public class HomeView : ViewBase
    {
        #region Fields

        /// <summary>
        /// Comes from ApplicationContext.Current and is shared with other parts of the UI, not
        /// created here. Its OperatorName, OperatorPicture and OperatorPictureSymbolLabelVisibility
        /// feed the three bindings.
        /// </summary>
        private readonly OperatorDockPanelViewModel operatorDockPanelViewModel;

        private NDockPanel mainPanel;

        private NStackPanel mainContentPanel;

        /// <summary>
        /// Shows the operator picture as its background fill and also contains the placeholder
        /// panel.
        /// </summary>
        private NStackPanel operatorImagePanel;

        private NStackPanel labelPanel;

        /// <summary>
        /// The black placeholder panel starts collapsed. Its visibility is set only by the binding
        /// to OperatorPictureSymbolLabelVisibility.
        /// </summary>
        private NStackPanel defaultImagePanel;
        
        private CH1Label operatorNameLabel;

        private CH1Label welcomeLabel;

        private NImageBox defaultPlaceholder;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HomeView"/> class.
        /// </summary>
        public HomeView()
            : base(SR.Home)
        {
            this.operatorDockPanelViewModel = ApplicationContext.Current.OperatorDockPanelViewModel;

            // The widgets must exist before SetBindings runs, because each binding targets one of
            // these fields. Reversing the two calls would bind to null widgets.
            InitializeComponents();
            this.SetBindings();
        }

        #endregion

        #region Methods

        #region Private Methods

        private void SetBindings()
        {
            ObjectBindingBuilder<OperatorDockPanelViewModel> binder;

            binder = this.Binding<OperatorDockPanelViewModel, string>(this.operatorDockPanelViewModel, m => m.OperatorName);

            binder.On(this.operatorNameLabel, w => w.Text)
                .OneWay(true);

            binder = this.Binding<OperatorDockPanelViewModel, NImageFill>(this.operatorDockPanelViewModel, m => m.OperatorPicture);

            // The picture fill passes through NNodeDeepCloneConverter before it is written to the
            // panel's BackgroundFill, so the panel does not get the view model's fill object
            // directly.
            binder.On(this.operatorImagePanel, w=>w.BackgroundFill)
                .Converter(new Converters.NNodeDeepCloneConverter(),false)
                .OneWay(true);
            
            binder = this.Binding<OperatorDockPanelViewModel, ENVisibility>(this.operatorDockPanelViewModel, m => m.OperatorPictureSymbolLabelVisibility);

            binder.On(this.defaultImagePanel, w => w.Visibility)
                .OneWay(true);
        }

        #endregion

        #region Override

        /// <summary>
        /// The implementation of this method must return the widget which contains
        /// all other widget contents for this view.
        /// </summary>
        /// <returns></returns>
        protected override NWidget GetContentWidget()
        {
            // Returns the dock panel that the constructor built through InitializeComponents.
            return mainPanel;
        }

        #endregion

        private void InitializeComponents()
        {
            this.mainPanel = new NDockPanel();

            this.mainContentPanel = new NStackPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center,
                VerticalSpacing = 30
            };

            // The inverse user image is the fallback that shows while the placeholder panel is
            // visible.
            this.defaultPlaceholder = new NImageBox(Resources.CResources.Image_Various_user_inverse_png) { UserClass = "HomeDefaultImage" };

            this.defaultImagePanel = new NStackPanel { BackgroundFill = new NColorFill(NColor.Black), UserClass = "HomeImageContainer", Visibility = ENVisibility.Collapsed };

            this.operatorImagePanel = new NStackPanel { UserClass = "HomeImageContainer" };

            this.labelPanel = new NStackPanel
            {
                VerticalSpacing = 5
            };

            this.welcomeLabel = new CH1Label(SR.WelcomeOperator)
            {
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center,
            };

            this.operatorNameLabel = new CH1Label
            {
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center
            };

            // The placeholder sits inside the operator image panel. When it is visible, it covers
            // the area whose background holds the operator picture.
            this.defaultImagePanel.Add(this.defaultPlaceholder);
            this.operatorImagePanel.Add(this.defaultImagePanel);

            this.labelPanel.Add(this.welcomeLabel);
            this.labelPanel.Add(this.operatorNameLabel);

            this.mainContentPanel.Add(this.operatorImagePanel);
            this.mainContentPanel.Add(this.labelPanel);

            // Only the center area is used, so the content stack takes the dock panel's space and
            // its own placement settings center it.
            this.mainPanel.Add(this.mainContentPanel, ENDockArea.Center);
        }

        #endregion
    }
}
