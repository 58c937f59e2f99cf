/*
 * Shows a comment text box with an error label under it, bound two-way to the view model's
 * CommentText. The constructor builds the widgets. The first Resume clamps the existing comment
 * and creates the binding, and the dataLoaded flag stops later resumes from binding again.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Input
{
  public class CommentControl : ControlBase
  {
    private bool dataLoaded;
    private InputViewModel viewModel;
    private NStackPanel mainPanel;
    private CTextBox commentTextBox;
    private CErrorMessageLabel commentErrorLabel;

    public CommentControl(InputViewModel model)
    {
      this.viewModel = model;
      this.InitializeComponents();
    }

    public override async void Resume(ENWindowResult windowResult, object data)
    {
      base.Resume(windowResult, data);
      if (this.dataLoaded)
        return;
      // Nothing in this method awaits, so the busy flag is set and cleared within the same call.
      this.View.IsBusy = true;
      this.SetBindings();
      this.dataLoaded = true;
      this.View.IsBusy = false;
    }

    private void SetBindings()
    {
      // The comment goes through Truncate with the same limit of 10000 used as the box's
      // MaxLength, before the binding pushes it into the box.
      this.viewModel.CommentText = BindingOperations.Truncate(this.viewModel.CommentText, 10000);
      // Hands the binding the error label that InitializeComponents placed under the box.
      this.Binding<InputViewModel, string>(this.viewModel, (m => m.CommentText)).On<InputViewModel, CTextBox, string>(this.commentTextBox, (t => t.Text)).TwoWay().ErrorMessage(this.commentErrorLabel);
    }

    public override NWidget GetWidget() => this.mainPanel;

    private void InitializeComponents()
    {
      this.mainPanel = new NStackPanel()
      {
        Direction = ENHVDirection.TopToBottom,
        VerticalSpacing = 10.0,
        HorizontalPlacement = ENHorizontalPlacement.Left,
        Padding = new NMargins(0.0, 5.0, 0.0, 0.0)
      };
      NStackPanel contentPanel = new NStackPanel()
      {
        Direction = ENHVDirection.TopToBottom,
        HorizontalPlacement = ENHorizontalPlacement.Fill,
        VerticalSpacing = 10.0
      };
      CCommentTextBox commentBox = new CCommentTextBox();
      commentBox.UserClass = "HardwareSetupComment";
      // Keep this in step with the 10000 passed to Truncate in SetBindings.
      commentBox.MaxLength = 10000;
      this.commentTextBox = commentBox;
      this.commentErrorLabel = new CErrorMessageLabel();
      contentPanel.Add(this.commentTextBox);
      contentPanel.Add(this.commentErrorLabel);
      this.mainPanel.Add(contentPanel);
    }
  }
}
