/*
 * Builds a progress display: a title label and a right-aligned "current/end" status label side by
 * side, stacked above an NProgressBar, all inside one panel that GetWidget returns. The
 * two-argument constructor sets the bar's range and the initial status text. Each
 * ProgressBarProgression call then pushes a new value and refreshes the status text. When the
 * bar's value equals its Maximum, the call switches both labels to a bold style class, marks
 * completion and raises Completed.
 */
using System;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls.ProgressBar
{
    public class ProgressBarControl : ControlBase
    {
        private NProgressBar progressBar;
        private NStackPanel stackPanel;
        private NLabel progressBarTitleLabel, statusLabel;
        private readonly NColorFill defaultFillColour = new NColorFill(new NColor(57, 132, 191));

        public ProgressBarControl()
        {
            this.InitializeComponents();
        }


        /// <summary>
        /// Chains to the parameterless constructor so the widgets exist before they are configured.
        /// For example, (0, 50) sets Minimum 0 and Maximum 50 and shows the status "0/50".
        /// </summary>
        public ProgressBarControl(double progressStartValue, double progressEndValue) : this()
        {
            this.progressBar.Minimum = this.ProgressCurrentValue = progressStartValue;
            this.progressBar.Maximum = this.ProgressEndValue = progressEndValue;
            this.statusLabel.Text = this.ProgressCurrentValue + "/" + this.ProgressEndValue;
        }

        public override NWidget GetWidget()
        {
            return this.stackPanel;
        }
        #region Properties

        /// <summary>
        /// Assigned only by the constructor; ProgressBarProgression does not update it.
        /// </summary>
        public double ProgressCurrentValue { get; set; }
        public double ProgressEndValue { get; set; }

        public event EventHandler Completed;

        public bool IsProgressCompleted { get; private set; }

        public string Title
        {
            get => this.progressBarTitleLabel.Text;
            set => this.progressBarTitleLabel.Text = value;
        }

        #endregion
        public void ProgressBarProgression(double value)
        {
            this.progressBar.Value = value;
            // Shows the value that was passed in, with the stored end value, for example "25/50".
            this.statusLabel.Text = value + "/" + this.ProgressEndValue;
            // Exact equality, so with Maximum 50 completion happens only when the bar's value is
            // 50. Calling again with 50 raises Completed again.
            if (this.progressBar.Value == this.progressBar.Maximum)
            {
                this.progressBarTitleLabel.UserClass = "ProgressBarTextBold";
                this.statusLabel.UserClass = "ProgressBarTextBold";
                this.IsProgressCompleted = true;
                this.Completed?.Invoke(this, EventArgs.Empty);
            }
        }

        #region UI

        private void InitializeComponents()
        {
            this.stackPanel = new NStackPanel();
            this.stackPanel.UserClass = "ProgressBar";
            this.progressBar = new NProgressBar();
            // The bar draws its own percentage text, separate from the status label's absolute
            // count.
            this.progressBar.LabelStyle = ENProgressBarLabelStyle.DisplayPercentage;
            this.progressBar.CompletedPart.BackgroundFill = this.defaultFillColour;

            this.progressBarTitleLabel = new NLabel();
            // The Title setter writes to the label, so it must come after the label is created on
            // the line above.
            this.Title = string.Empty;
            this.progressBarTitleLabel.Text = Title;
            this.statusLabel = new NLabel();
            this.statusLabel.HorizontalPlacement = ENHorizontalPlacement.Right;

            var progressBarTitleLabelPanel = new NStackPanel();
            progressBarTitleLabelPanel.Direction = ENHVDirection.LeftToRight;
            progressBarTitleLabelPanel.FillMode = ENStackFillMode.Smart;
            progressBarTitleLabelPanel.FitMode = ENStackFitMode.Smart;

            progressBarTitleLabelPanel.Add(this.progressBarTitleLabel);
            progressBarTitleLabelPanel.Add(this.statusLabel);

            this.stackPanel.Add(progressBarTitleLabelPanel);
            this.stackPanel.Add(this.progressBar);
        }

        #endregion
    }
}
