/*
 * Shows a list of notification messages as the steps of a wizard inside a titled window. Each
 * message becomes a NotificationMessageView panel used as one step. The wizard's styles,
 * finish-button text and step numbering are set once from the constructor arguments. While the
 * window is shown, keys and clicks on the main panel move between steps and keep focus, and
 * finishing is turned into the Finish event.
 */
namespace Renvenor.Entrapass.Web.UI.Controls.Notification
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Nevron.Nov.UI;
    using Renvenor.Entrapass.Web.NOV;
    using Renvenor.Entrapass.Web.UI.Controls.Wizard;
    using Renvenor.Entrapass.Web.UI.Resources;

    /// <summary>
    /// Notification window.
    /// </summary>
    public class NotificationWindowView : WindowViewBase
    {
        private List<WizardStep> wizardSteps;
        private List<string> notificationMessages;
        private WizardControl wizardControl;
        private WizardNumberStyle numberStyle;
        private string separatorFormat;

        public NotificationWindowView(IEnumerable<string> notificationMessages, WizardNumberStyle numberStyle, string separatorFormat) : base(SR.Notifications)
        {
            this.notificationMessages = notificationMessages.ToList();
            this.wizardSteps = new List<WizardStep>(this.notificationMessages.Count);
            this.numberStyle = numberStyle;
            this.separatorFormat = separatorFormat;
            this.Title = SR.Notifications;
            this.InitializeComponent();
        }

        public event EventHandler Finish;

        protected override NWidget GetContentWidget() => this.wizardControl;

        private void InitializeComponent()
        {
            foreach (var message in this.notificationMessages)
            {
                var notificationMessageView = new NotificationMessageView(message);
                this.wizardSteps.Add(new WizardStep(string.Empty, notificationMessageView.GetWidget()) { NextText = SR.Next});
            }

            if (this.notificationMessages.Any())
            {
                this.wizardControl = this.CreateControl(() => new WizardControl(false, this.wizardSteps.ToArray()));
                this.wizardControl.UserClass = "NotificationControl";
                this.wizardControl.StepPanelUserClass = "NotificationStepPanel";
                this.wizardControl.FooterPanelUserClass = "NotificationFooter";
                this.wizardControl.RenameButton(WizardDirection.Finish, SR.OkGotIt);
                this.wizardControl.ChangeNumberFormat(this.numberStyle, this.separatorFormat);
                this.wizardControl.StepChanging += this.WizardControl_StepChanging;

                if (this.wizardSteps.Count() <= 1)
                {
                    this.wizardControl.PreviousButton.Visibility = ENVisibility.Collapsed;
                    this.wizardControl.ShowTimeline(false);
                }
            }
        }

        public override async void Showing()
        {
            base.Showing();
            this.MainPanel.KeyDown += this.MainPanel_KeyDown;
            this.MainPanel.MouseDown += MainPanel_MouseDown;

            // Handlers are attached at once, but the panel gets focus only after a 500 ms delay.
            await Task.Delay(500);
            this.MainPanel.Focus();
        }

        private void MainPanel_MouseDown(NMouseButtonEventArgs arg)
        {
            // Clicks on a button or on anything inside one are left to the button; any other click
            // refocuses the panel so keys keep reaching MainPanel_KeyDown.
            if (!(arg.TargetNode is NButtonBase || arg.TargetNode.GetFirstAncestorOfType<NButtonBase>() != null))
            {
                this.MainPanel.Focus();
            }
        }

        private void MainPanel_KeyDown(NKeyEventArgs arg)
        {
            if (arg.Key.Code == ENKeyCode.Escape)
            {
                this.wizardControl.Next();
            }
            else if (arg.Key.Code == ENKeyCode.Decimal)
            {
                this.wizardControl.Previous();
            }
        }

        private void WizardControl_StepChanging(object sender, WizardStepChangingEventArgs e)
        {
            switch (e.StepDirection)
            {
                case WizardDirection.LastStep:
                case WizardDirection.Finish:
                    // Cancelled so the wizard does not act on the finishing step itself;
                    // subscribers to Finish receive the same event args and decide what happens
                    // next.
                    e.Cancel = true;
                    this.Finish?.Invoke(this, e);
                    break;

                default:
                    break;
            }
        }
    }
}
