/*
 * Shows one comment text box for a controller and binds it two-way to the controller model's
 * Comment, with the same 10000-character limit on both sides. The constructor builds the widgets
 * and GetWidget hands out the stack panel. The binding is made only on the first Resume, so later
 * resumes reuse it.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.Comment
{
    public class CommentControl : ControlBase
    {
        private readonly ControllerViewModel viewModel;

        private bool dataLoaded = false;

        public CommentControl(ControllerViewModel model)
        {
            viewModel = model;
            InitializeComponents();
        }

        public override void Resume(Nevron.Nov.UI.ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);

            // The flag is set before binding, so any later Resume skips this block and no second
            // binding is attached to the same text box.
            if (!dataLoaded)
            {
                dataLoaded = true;
                View.IsBusy = true;
                SetBindings();
                View.IsBusy = false;
            }
        }

        private void SetBindings()
        {
            // The stored comment goes through Truncate with the same 10000 limit as the box's
            // MaxLength before the two-way binding copies it into the box.
            viewModel.ControllerModel.Comment = BindingOperations.Truncate(viewModel.ControllerModel.Comment, 10000);
            this.Binding(viewModel.ControllerModel, m => m.Comment)
                .On(commentTextBox, t => t.Text)
                .TwoWay();
        }

        public override Nevron.Nov.UI.NWidget GetWidget()
        {
            return mainLayoutPanel;
        }

        #region Components

        CStackPanel mainLayoutPanel;

        CCommentTextBox commentTextBox;

        private void InitializeComponents()
        {
            commentTextBox = new CCommentTextBox
            {
                UserClass = "HardwareSetupComment",
                MaxLength = 10000
            };
            // Define main stack panel
            mainLayoutPanel = new CStackPanel();

            mainLayoutPanel.Add(commentTextBox);
        }

        #endregion
    }
}
