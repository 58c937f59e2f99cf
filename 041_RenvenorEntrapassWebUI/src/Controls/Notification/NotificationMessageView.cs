/*
 * Wraps one notification string in a dock panel holding a wrapping label styled as
 * "NotificationMessage", and hands out that panel as both its widget and its content widget.
 */
namespace Renvenor.Entrapass.Web.UI.Controls.Notification
{
    using Nevron.Nov.Graphics;
    using Nevron.Nov.Layout;
    using Nevron.Nov.UI;

    /// <summary>
    /// Notification window message control.
    /// </summary>
    public class NotificationMessageView : ViewBase
    {   
        private CH5Label messageLabel;
        private NDockPanel mainPanel;
        private string message;

        /// <summary>
        /// The text is stored before InitializeComponent runs, because the label is built from it.
        /// </summary>
        public NotificationMessageView(string text) : base(null)
        {
            this.message = text;
            this.InitializeComponent();            
        }

        public override void SendAnalytics()
        {
        }

        protected override NWidget GetContentWidget() => mainPanel;

        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        private void InitializeComponent()
        {
            this.mainPanel = new NDockPanel();

            this.messageLabel = new CH5Label(this.message) {TextWrapMode = ENTextWrapMode.Normal, UserClass = "NotificationMessage" };
            this.mainPanel.Add(this.messageLabel, ENDockArea.Center);
        }
    }
}
