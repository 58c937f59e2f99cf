/*
 * Shows and edits the KTES controller's comment as a single text box inside a stack panel. The
 * constructor builds the widgets. The two-way binding to the view model's comment is made only on
 * the first Resume, with the view marked busy around that work. GetWidget hands the panel to the
 * host.
 */
using Nevron.Nov;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.KtesComment
{
    public class KtesCommentControl : ControlBase
    {
        #region Private Fields

        private readonly KtesControllerViewModel viewModel;
        /// <summary>
        /// Set on the first Resume so that later resumes do not attach a second binding to the same
        /// text box.
        /// </summary>
        private bool dataLoaded;
        private CStackPanel mainLayoutPanel;
        private CCommentTextBox commentTextBox;

        #endregion

        #region Constructors

        public KtesCommentControl(KtesControllerViewModel model)
        {
            this.viewModel = model;

            InitializeComponents();
        }

        #endregion

        #region Methods

        #region Public

        public override void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);

            if (!dataLoaded)
            {
                dataLoaded = true;

                View.IsBusy = true;

                SetBindings();

                View.IsBusy = false;
            }
        }

        #endregion

        #region Data Loading - Bindings

        private void SetBindings()
        {
            // Cuts the stored comment to the text box's 10000-character MaxLength before binding,
            // so the control and the model start from the same text.
            viewModel.KtesModel.Comment = viewModel.KtesModel.Comment.Truncate(10000);

            this.Binding(viewModel, m => m.KtesModel.Comment).On(commentTextBox, t => t.Text)
                .TwoWay();
        }

        #endregion

        #region UI Setup

        public override NWidget GetWidget()
        {
            return mainLayoutPanel;
        }

        private void InitializeComponents()
        {
            commentTextBox = new CCommentTextBox
            {
                UserClass = "HardwareSetupComment",
                MaxLength = 10000,
            };

            mainLayoutPanel = new CStackPanel();
            mainLayoutPanel.Add(commentTextBox);
        }

        #endregion

        #endregion
    }
}
