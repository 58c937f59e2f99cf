/*
 * Shows an error window whose exception message is always visible, while the stack details stay
 * hidden in a scroll area until "show more" is clicked; a copy button puts the message and details
 * on the clipboard. The constructor builds the widgets first and then fills the labels. For an
 * AggregateException the details list each inner exception's message and stack trace, each block
 * followed by a "----" separator; for any other exception they hold only its stack trace. One
 * StringBuilder field is reused, and it is cleared after each use so that text left over from the
 * constructor never ends up in a copy. Created hides the footer's OK button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Input;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.NOV;

namespace Renvenor.Entrapass.Web.UI.NativeWindow
{
    public class DetailedErrorWindowView : WindowViewBase
    {
        private StringBuilder sb;

        #region Constructors

        public DetailedErrorWindowView(string title, string errorDescription, Exception ex) : base(title)
        {
            sb = new StringBuilder();
            Title = title;
            IsWindowType = true;
            // The labels are created here, so this call has to come before their Text is set
            // below.
            InitializeComponents();

            // The outer exception's message is shown even when the details come from inner
            // exceptions.
            errorMessageLabel.Text = ex.Message;

            if (ex is AggregateException aggregateException)
            {
                // Concatenate all the inner exception messages with stack traces
                foreach (Exception innerException in aggregateException.InnerExceptions)
                {
                    // With two inner exceptions the details become message, stack trace, blank
                    // line, "----", and then the same for the second one.
                    sb.Append(
                        innerException.Message + Environment.NewLine + innerException.StackTrace);
                    sb.Append(Environment.NewLine + Environment.NewLine + "----" + Environment.NewLine);
                }
            }
            else
            {
                sb.Append(ex.StackTrace);
            }

            stackContentLabel.Text = sb.ToString();

            // Emptying the builder lets CopyButton_Click start from an empty buffer.
            sb.Clear();
        }

        #endregion Constructors

        public override void Created()
        {
            base.Created();
            // The OK button is hidden, not collapsed.
            NativeWindowViewModel.Footer.OkCancel.OkButton.Visibility = ENVisibility.Hidden;
        }

        private void NativeWindowViewModel_Closing(object sender, EventArgs e)
        {
            var res = NativeWindowViewModel.WindowResult;
        }

        public override void SendAnalytics()
        {
        }

        #region Private

        protected override NWidget GetContentWidget()
        {
            // The Closing handler is attached at the moment the base asks for the content widget.
            NativeWindowViewModel.Closing += NativeWindowViewModel_Closing;
            return mainPanel;
        }

        private NStackPanel mainPanel;
        private NStackPanel buttonPanel;
        private CSecondaryButton showMoreButton;
        private CSecondaryButton copyButton;
        private NLabel errorMessageLabel;
        private NLabel stackContentLabel;
        private NScrollContent scrollContent;

        private void ShowMoreButton_Click(NEventArgs arg)
        {
            // The button collapses once it is used, so the details cannot be hidden again.
            showMoreButton.Visibility = ENVisibility.Collapsed;
            scrollContent.Visibility = ENVisibility.Visible;
        }

        private void CopyButton_Click(NEventArgs arg)
        {
            // The copied text is the message, a blank line, and the details; it includes the
            // details even while they are hidden.
            sb.Append(errorMessageLabel.Text + Environment.NewLine + Environment.NewLine + stackContentLabel.Text);

            NClipboard.SetText(sb.ToString());

            // The builder is cleared so the next click does not append to this text.
            sb.Clear();
        }

        private void InitializeComponents()
        {
            mainPanel = new NStackPanel() { Direction = ENHVDirection.TopToBottom };
            buttonPanel = new NStackPanel() { Direction = ENHVDirection.LeftToRight, HorizontalSpacing = 10 };

            this.mainPanel.AddUserClass("WindowError");
            showMoreButton = new CSecondaryButton(NWidget.FromObject(SR.ShowMore));
            copyButton = new CSecondaryButton(SR.Copy);

            showMoreButton.Click += ShowMoreButton_Click;
            copyButton.Click += CopyButton_Click;

            // Create Main Error content
            errorMessageLabel = new NLabel();
            stackContentLabel = new NLabel();

            // Add all buttons inside container
            buttonPanel.Add(showMoreButton);
            buttonPanel.Add(copyButton);

            // Add their content inside main Stack Panel
            mainPanel.AddChild(errorMessageLabel);
            mainPanel.AddChild(buttonPanel);

            CreateMainContentPanel();
        }

        private void CreateMainContentPanel()
        {
            scrollContent = new CScrollContent();
            // Capping the height at 200 makes long stack traces scroll instead of growing the
            // window.
            scrollContent.MaxHeight = 200;
            scrollContent.Visibility = ENVisibility.Collapsed;

            scrollContent.Content = stackContentLabel;

            // The scroll area is added after buttonPanel, so the details appear below the buttons.
            mainPanel.Add(scrollContent);
        }

        #endregion Private
    }
}
