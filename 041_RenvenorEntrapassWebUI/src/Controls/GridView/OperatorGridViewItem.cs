/*
 * Builds a fixed-size card for one operator in a grid, with a picture control on the left and a
 * stack of description, login name and email on the right. The constructor creates the widgets,
 * then binds them one way to the view model, so later changes to the model or to the visibility
 * update the card.
 */
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Configuration.Operator;
using Renvenor.Entrapass.Web.UI.Configuration.Operator.Control;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Controls.GridView
{
    public class OperatorGridViewItem : GridViewItem
    {
        private OperatorListItemPictureControl operatorPictureControl;
        private NStackPanel operatorInfomationPanel;
        private CH5Label operatorNameLabel;
        private NLabel loginNameLabel;
        private NLabel emailLabel;

        public OperatorGridViewItem(OperatorListItemViewModel viewModel) : base(false)
        {
            this.OperatorListItemViewModel = viewModel;

            // Widgets must exist before bindings are made, because every binding targets a label
            // or the container created here.
            this.InitializeComponents();
            this.InitializeBindings();
        }

        public OperatorListItemViewModel OperatorListItemViewModel { get; }

        /// <summary>
        /// Every binding runs one way, from view model to widget, so nothing typed into the card
        /// reaches the model. The last binding shows or hides the whole card through the inherited
        /// container.
        /// </summary>
        private void InitializeBindings()
        {
            //Bind description.
            this.Binding(this.OperatorListItemViewModel, vm => vm.Model.Description).On(this.operatorNameLabel, w => w.Text).OneWay();

            //Bind login name.
            this.Binding(this.OperatorListItemViewModel, vm => vm.Model.OperatorLoginName).On(this.loginNameLabel, w => w.Text).OneWay();

            //Bind email.
            this.Binding(this.OperatorListItemViewModel, vm => vm.Model.Email).On(this.emailLabel, w => w.Text).OneWay();

            //Visibility.
            this.Binding(this.OperatorListItemViewModel, vm => vm.WidgetVisibility).On(this.container, c => c.Visibility).OneWay();
        }

        /// <summary>
        /// Each operator card reports the same fixed 290 by 135 size, whatever its content.
        /// </summary>
        public override double GridItemWidth()
        {
            return 290d;
        }

        public override double GridItemHeight()
        {
            return 135d;
        }

        private void InitializeComponents()
        {
            this.operatorPictureControl = this.CreateControl(() => new OperatorListItemPictureControl(OperatorListItemViewModel, false));

            this.operatorInfomationPanel = new NStackPanel() { UserClass = "UserInfoPanel" };
            // Wrapping is off so the name stays on one line.
            this.operatorNameLabel = new CH5Label() { TextWrapMode = Nevron.Nov.Graphics.ENTextWrapMode.None };
            var loginNamePanel = new NStackPanel() { Padding = Nevron.Nov.Graphics.NMargins.Zero };
            this.loginNameLabel = new NLabel();
            loginNamePanel.Add(this.loginNameLabel);
            this.emailLabel = new NLabel();

            this.operatorInfomationPanel.Add(this.operatorNameLabel);
            this.operatorInfomationPanel.Add(loginNamePanel);
            this.operatorInfomationPanel.Add(this.emailLabel);

            // Left-to-right direction places the picture beside the information panel, in the
            // order they are added below.
            this.container.Direction = Nevron.Nov.Layout.ENHVDirection.LeftToRight;
            this.container.AddUserClass("CardHolderItemPanel");

            this.container.Add(this.operatorPictureControl);
            this.container.Add(this.operatorInfomationPanel);
        }
    }
}
