/*
 * Shows one text box bound two-way to the door model's Comment. The binding is created once, on
 * the first Resume, after the stored comment has been cut to the box's 10000-character limit.
 */
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.Door;

// ReSharper disable once CheckNamespace

namespace Renvenor.Entrapass.Web.UI.Controls.Door.Comment
{
    public class DoorCommentControl : ControlBase
    {
        #region Fields

        private readonly DoorViewModel viewModel;
        private bool dataLoaded;
        private CStackPanel mainLayoutPanel;
        /// <summary>
        /// Declared as CTextBox but created as a CCommentTextBox.
        /// </summary>
        private CTextBox commentTextBox;

        #endregion

        #region Constructors

        public DoorCommentControl(DoorViewModel model)
        {
            viewModel = model;

            InitializeComponents();
        }

        #endregion

        #region Methods

        public override void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);

            // Only the first Resume binds; later resumes keep the existing binding, so it is never
            // attached twice.
            if (!dataLoaded)
            {
                dataLoaded = true;

                View.IsBusy = true; // Blocks the dialog
                SetBindings();
                View.IsBusy = false;
            }
        }

        private void SetBindings()
        {
            // Truncate(10000) matches MaxLength below, so a longer saved comment is shortened in
            // the model before the two-way binding hands it to the box.
            viewModel.DoorModel.Comment = viewModel.DoorModel.Comment.Truncate(10000);

            this.Binding<DoorModel, string>(viewModel.DoorModel, m => m.Comment)
                .On(commentTextBox, t => t.Text)
                .TwoWay();
        }

        public override NWidget GetWidget()
        {
            return mainLayoutPanel;
        }

        private void InitializeComponents()
        {
            commentTextBox = new CCommentTextBox
            {
                UserClass = "HardwareSetupComment",
                MaxLength = 10000
            };

            mainLayoutPanel = new CStackPanel();
            mainLayoutPanel.Add(commentTextBox);
        }

        #endregion
    }
}
