/*
 * Shows a single comment text box with an error label, bound to the CommentText of the shared
 * ConnectionViewModel the first time Resume runs.
 */
using Nevron.Nov;
using Nevron.Nov.DataFormats;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.Text;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Connection;
using Renvenor.Entrapass.Web.UI.Mvvm;


using Res = Renvenor.Entrapass.Web.UI.Resources;


namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Connection
{
    public class CommentControl : ControlBase
    {
        /// <summary>
        /// Keeps the binding from being created again on later Resume calls.
        /// </summary>
        private bool dataLoaded;
        private ConnectionViewModel viewModel;

        NStackPanel mainPanel;
        CTextBox commentTextBox;
        CErrorMessageLabel commentErrorLabel;

        public CommentControl(ConnectionViewModel model)
        {
            viewModel = model;

            InitializeComponents();
        }

        public override async void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);

            if (!dataLoaded)
            {
                dataLoaded = true;

                View.IsBusy = true;

                // There is nothing to fetch here, so the busy flag is on only while the binding is
                // created.
                SetBindings();

                View.IsBusy = false;
            }
        }

        private void SetBindings()
        {
            // Before binding, the stored comment is passed through BindingOperations.Truncate with
            // 10000, the same value as the text box's MaxLength.
            viewModel.CommentText = BindingOperations.Truncate(viewModel.CommentText, 10000);

            // Validation messages for the comment go to commentErrorLabel, which sits after the
            // text box in the same panel.
            this.Binding<ConnectionViewModel, string>(viewModel, m => m.CommentText)
                .On(commentTextBox, t => t.Text)
                .TwoWay()
                .ErrorMessage(commentErrorLabel);
        }

        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        private void InitializeComponents()
        {
            mainPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                VerticalSpacing = 10,
                Padding = new NMargins(0, 5, 0, 0),
            };

            NStackPanel contentPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight
            };

            // The field is declared as CTextBox but created as a CCommentTextBox. Its MaxLength of
            // 10000 matches the value used in SetBindings.
            commentTextBox = new CCommentTextBox()
            {
                UserClass = "HardwareSetupComment",
                MaxLength = 10000
            };
            commentErrorLabel = new CErrorMessageLabel();

            // add components to content panel
            contentPanel.Add(commentTextBox);
            contentPanel.Add(commentErrorLabel);

            // add content panel to main panel
            mainPanel.Add(contentPanel);
        }
    }
}
