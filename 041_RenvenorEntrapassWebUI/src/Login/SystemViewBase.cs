/*
 * Builds the shared layout for the system screens: a scrollable stack with a header row holding a
 * logo and a collapsed text label, a content area below it, and a round add button floating over
 * the scroll view. Subclasses fill the content through ContainerPanel and adjust the logo, text
 * and button through the protected accessors. Clicking the add button pushes a new SystemView
 * built on the same SystemFlowViewModel.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Login;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Login
{
    public abstract class SystemViewBase : ViewBase
    {
        private readonly SystemViewModel viewModel;

        private NUserPanel mainPanel;
        private NStackPanel container;
        private NStackPanel firstPanel;
        private NStackPanel logoTextPanel;
        private NImageBox logoImageBox;
        private CH2Label logoTextLabel;
        private NStackPanel secondPanel;
        private NStackPanel contentPanel;
        private CRoundButton addButton;
        private NScrollContent scrollContent;

        public abstract System.Uri SystemUri { get; }

        protected SystemViewBase(string analyticViewName, SystemFlowViewModel systemFlowViewModel) : base(analyticViewName)
        {
            this.SystemFlowViewModel = systemFlowViewModel;

            this.InitializeComponent();
            this.InitializeCommands();
        }

        protected SystemFlowViewModel SystemFlowViewModel { get; }

        protected NStackPanel ContainerPanel
        {
            get { return this.contentPanel; }
        }

        protected NImageBox LogoImageBox
        {
            get { return this.logoImageBox; }
        }

        protected NLabel LogoTextLabel
        {
            get { return this.logoTextLabel; }
        }

        protected NButton AddButton
        {
            get { return this.addButton; }
        }

        protected override NWidget GetContentWidget()
        {
            return this.mainPanel;
        }

        private void InitializeCommands()
        {
            this.Command(() => this.Navigation.PushView(() => new SystemView(this.SystemFlowViewModel))).ClickOn(this.addButton);
        }

        /// <summary>
        /// The add button is added to mainPanel after the scroll content, so its $PrevSibling
        /// formula reads the scroll view's bar width. Its X and Y formulas keep it 15 units in from
        /// the bottom and right edges, clear of the vertical scroll bar.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainPanel = new NUserPanel { UserClass = "SystemMainContainer" };
            this.container = new NStackPanel() { FillMode = ENStackFillMode.Last };
            this.firstPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                FitMode = ENStackFitMode.First,
                FillMode = ENStackFillMode.First,
                UserClass = "SystemTopContainer"
            };
            this.container.Add(this.firstPanel);
            this.logoTextPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                FitMode = ENStackFitMode.First,
                FillMode = ENStackFillMode.First,
                UserClass = "SystemLogoAndTextContainer"
            };
            this.firstPanel.Add(this.logoTextPanel);
            this.logoImageBox = new NImageBox(CResources.Image_Login_logoEntraPass_jpg);
            this.logoTextPanel.Add(this.logoImageBox);
            this.logoTextLabel = new CH2Label { Visibility = ENVisibility.Collapsed };
            this.logoTextPanel.Add(this.logoTextLabel);
            this.secondPanel = new NStackPanel() { UserClass = "SystemCenterContainer" };
            this.container.Add(this.secondPanel);
            this.contentPanel = new NStackPanel();
            this.secondPanel.Add(this.contentPanel);
            this.addButton = CRoundButton.CreateCrossIcon(new NSize(14, 14));
            this.addButton.Size = new NSize(30, 30);
            this.addButton.UserClass = "SystemActionButton";
            this.addButton.SetFx(NBoxElement.YProperty, "$Parent.Height - Height - 15");


            NStackPanel containerStackPanel = new NStackPanel() { UserClass = "PrimaryBackground" };
            containerStackPanel.Add(this.container);

            this.scrollContent = new Controls.CScrollContent()
            { 
                Content = containerStackPanel,
                HorizontalPlacement = ENHorizontalPlacement.Fill,
                VerticalPlacement = ENVerticalPlacement.Fill,
                VScrollMode = ENScrollMode.WhenNeeded,
                HScrollMode= ENScrollMode.WhenNeeded,
                BorderThickness = NMargins.Zero
            };
            this.scrollContent.SetFx(NBoxElement.HeightProperty, "$Parent.Height");
            this.scrollContent.SetFx(NBoxElement.WidthProperty, "$Parent.Width");

            this.mainPanel.Add(this.scrollContent);
            this.mainPanel.Add(this.addButton);

            this.scrollContent.Content.SetFx(NBoxElement.PreferredWidthProperty, "$Parent.Width - $Parent.VScrollBar.Width");
            this.addButton.SetFx(NBoxElement.XProperty, "$Parent.Width - Width - (15 + $PrevSibling.VScrollBar.Width)");

            AttachToLayoutUpdate = true;

        }

        /// <summary>
        /// Runs on layout updates (AttachToLayoutUpdate is set true in InitializeComponent): it
        /// re-arranges the scroll content and re-applies its height formula so it keeps matching
        /// the parent.
        /// </summary>
        protected override void OnLayoutUpdated()
        {
            base.OnLayoutUpdated();

            CScrollContent contentWithHeight = this.scrollContent as CScrollContent;

            if (contentWithHeight != null)
            {
                contentWithHeight.InvalidateArrange(true);
                contentWithHeight.UpdateScrollContentHeight("$Parent.Height");
            }
        }
    }
}
