/*
 * Shows a completion message followed by a bracketed progress value in one horizontal row;
 * SetCompleteText fills both labels and GetWidget returns the outer panel that holds them.
 */
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls.Wizard.ProgressComplete
{

    using Nevron.Nov;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.Layout;
    using Nevron.Nov.Text;
    using Nevron.Nov.UI;

    public class ProgressCompleteControl : ControlBase
    {
        #region Fields

        private NStackPanel mainPanel;
        private CH1Label progressCompleteLabel;
        private NLabel progressValueLabel;
        #endregion

        #region Constructors

        public ProgressCompleteControl()
        {
            this.InitializeComponents();
        }

        #endregion

        #region Methods
        
        public void SetCompleteText(string completeText, string completeProgressValue)
        {
            this.progressCompleteLabel.Text = completeText;
            // The value is wrapped in brackets, so "3/5" shows as "(3/5)". A null value shows as
            // "()" because string concatenation treats null as empty.
            this.progressValueLabel.Text  = "("+ completeProgressValue + ")";
        }

        public override NWidget GetWidget()
        {
            return this.mainPanel;
        }

        private void InitializeComponents()
        {
            this.mainPanel = new NStackPanel() { UserClass = "ProgressCompleteContainer" };

            // Left-to-right direction puts the progress value directly after the message on the
            // same line.
            var mainContainer = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight
            };

            this.progressCompleteLabel = new CH1Label();
            this.progressValueLabel = new NLabel(){};

            mainContainer.Add(progressCompleteLabel);
            mainContainer.Add(progressValueLabel);

            this.mainPanel.Add(mainContainer);
        }

        #endregion
    }
}
