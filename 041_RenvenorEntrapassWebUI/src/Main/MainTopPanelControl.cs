/*
 * Stacks an operator dock panel above the main menu, forwards the dock panel's logout and close
 * events as its own, and passes account-name updates down to it.
 */
namespace Renvenor.Entrapass.Web.UI.Main
{
    using Nevron.Nov.UI;
    using System;

    public class MainTopPanelControl : ControlBase
    {
        #region Fields

        private NStackPanel mainPanel = new NStackPanel();
        private MainMenuControl mainMenuControl;
        private OperatorDockPanelControl operatorDockPanel;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MainTopPanelControl"/> class.
        /// </summary>
        public MainTopPanelControl()
        {
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// Re-raised with the dock panel's sender and arguments; the null-conditional invoke skips
        /// it when nobody has subscribed.
        /// </summary>
        public event EventHandler LogOut;

        public event EventHandler ApplicationClose;

        #endregion Events

        #region Methods

        public override NWidget GetWidget() => this.mainPanel;

        /// <summary>
        /// The menu widget is also assigned to the application context's menu, so that global
        /// object holds the same widget shown here.
        /// </summary>
        private void InitializeComponent()
        {
            this.operatorDockPanel = this.CreateControl(() => new OperatorDockPanelControl());
            this.operatorDockPanel.Logout += (arg, e) => this.LogOut?.Invoke(arg, e);
            this.operatorDockPanel.ApplicationClose += (arg, e) => this.ApplicationClose?.Invoke(arg, e);

            this.mainPanel.Add(this.operatorDockPanel.GetWidget());

            this.mainMenuControl = this.CreateControl(() => new MainMenuControl());
            ApplicationContext.Current.Menu.MenuControl = this.mainMenuControl.GetWidget();

            this.mainPanel.Add(this.mainMenuControl.GetWidget());
        }

        public void UpdateAccountName(string accountName)
        {
            this.operatorDockPanel.UpdateAccountName(accountName);
        }
        public void UpdateAccountNameFromTechField(string accountName)
        {
            this.operatorDockPanel.UpdateAccountNameFromTechField(accountName);
        }

        #endregion Methods
    }
}
