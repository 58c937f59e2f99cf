/*
 * Shows one camera as a dock panel: the name label is docked at the top, the error label at the
 * bottom, and the view model's current content widget fills the center. The control subscribes to
 * the view model's PropertyChanged in its constructor and rebuilds the pane whenever Content,
 * SampleContent or ErrorMessage changes. It unsubscribes when disposed.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Video.VideoContent
{
    using System.ComponentModel;
    using Nevron.Nov.Layout;
    using Nevron.Nov.UI;

    /// <summary>
    /// One camera pane: the camera's name above the video content the camera manager gives the view
    /// model, and the pane's error below it.
    /// </summary>
    public class VideoCameraControl : ControlBase, ICameraControl
    {
        private readonly NDockPanel mainPanel;
        private readonly NLabel nameLabel;
        private readonly NLabel errorLabel;

        public VideoCameraControl(VideoCameraViewModel viewModel)
        {
            this.ViewModel = viewModel;
            this.nameLabel = new NLabel();
            this.errorLabel = new NLabel();
            this.mainPanel = new NDockPanel();
            this.mainPanel.Add(this.nameLabel, ENDockArea.Top);
            this.mainPanel.Add(this.errorLabel, ENDockArea.Bottom);
            this.ViewModel.PropertyChanged += this.ViewModel_PropertyChanged;
            this.UpdateContent();
        }

        public VideoCameraViewModel ViewModel { get; set; }

        public override NWidget GetWidget() => this.mainPanel;

        /// <summary>
        /// Puts the view model's current content, name and error into the pane.
        /// </summary>
        public void UpdateContent()
        {
            var content = this.ViewModel.Content;
            // Walks the children backwards so that RemoveAt does not shift indexes still to be
            // visited. Every child other than the two labels and the current content is removed,
            // such as a content widget the view model has since replaced.
            for (int i = this.mainPanel.Count - 1; i >= 0; i--)
            {
                var child = this.mainPanel[i];
                if (child != this.nameLabel && child != this.errorLabel && child != content)
                {
                    this.mainPanel.RemoveAt(i);
                }
            }
            // A content widget still attached to another parent is detached first, then docked in
            // the center; content already in this panel is left where it is.
            if (content != null && content.ParentNode != this.mainPanel)
            {
                content.ParentNode?.RemoveChild(content);
                this.mainPanel.Add(content, ENDockArea.Center);
            }
            // Null texts become empty strings, so a cleared name or error also clears its label.
            this.nameLabel.Text = this.ViewModel.SampleContent ?? string.Empty;
            this.errorLabel.Text = this.ViewModel.ErrorMessage ?? string.Empty;
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(VideoCameraViewModel.Content) || e.PropertyName == nameof(VideoCameraViewModel.SampleContent)
                || e.PropertyName == nameof(VideoCameraViewModel.ErrorMessage))
            {
                this.UpdateContent();
            }
        }

        protected override void DisposeManagedResources()
        {
            // Unsubscribing here stops the view model from calling UpdateContent on a disposed
            // control.
            this.ViewModel.PropertyChanged -= this.ViewModel_PropertyChanged;
            base.DisposeManagedResources();
        }
    }
}
