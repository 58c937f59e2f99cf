/*
 * Shows a labelled column of two section buttons that choose between the
 * door-based-on-access-level and the door-based-on-card-type component reports. A click runs a
 * command that writes the matching ReportType into the shared view model. Once that command
 * succeeds, SetActive highlights the clicked button and asks the view model to recheck whether the
 * step's Next action is enabled. Components are built before commands are wired, because the
 * commands attach to the button instances.
 */
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.Component
{
    public class ComponentReportTypeSelectorControl : ControlBase
    {
        private ComponentReportViewModel viewModel;
        private NStackPanel contentStackPanel;
        private NStackPanel componentsStackPanel;
        private NLabel chooseLabel;
        private CSectionButton doorBasedOnAccessLevelButton;
        private CSectionButton doorBasedOnCardTypeButton;

        public ComponentReportTypeSelectorControl(ComponentReportViewModel viewModel)
        {
            this.viewModel = viewModel;
            this.InitializeComponents();
            this.InitializeCommands();
        }

        private void InitializeCommands()
        {
            // Each command is a lambda that assigns the report type. The ContinueWith step is
            // registered with ExecutionMode.OnSuccess, so the highlight is meant to change only
            // after that assignment has gone through.
            this.Command(viewModel, m => () => m.ReportType = ReportType.ComponentReportBasedOnAccessLevel)
              .ClickOn(this.doorBasedOnAccessLevelButton)
              .ContinueWith(() =>
              {
                  SetActive(doorBasedOnAccessLevelButton);
              }, ExecutionMode.OnSuccess);

            this.Command(viewModel, m => () => m.ReportType = ReportType.ComponentReportBasedOnCardType)
               .ClickOn(this.doorBasedOnCardTypeButton)
               .ContinueWith(() =>
               {
                   SetActive(doorBasedOnCardTypeButton);
               }, ExecutionMode.OnSuccess);
        }

        public override NWidget GetWidget()
        {
            return this.contentStackPanel;
        }

        /// <summary>
        /// Clears both the "selected" and "Active" classes from both buttons before adding "Active"
        /// to the given one, so at most one button keeps the highlight. For example, clicking the
        /// card type button after the access level one leaves only the card type button styled as
        /// active.
        /// </summary>
        private void SetActive(CSectionButton button)
        {
            this.doorBasedOnAccessLevelButton.RemoveUserClass("selected");
            this.doorBasedOnAccessLevelButton.RemoveUserClass("Active");
            this.doorBasedOnCardTypeButton.RemoveUserClass("selected");
            this.doorBasedOnCardTypeButton.RemoveUserClass("Active");

            button.AddUserClass("Active");
            // Called after the command has already set the report type, so this check runs against
            // the newly chosen type.
            this.viewModel.CheckReportTypeNextEnabled();
        }

        private void InitializeComponents()
        {
            this.contentStackPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                UserClass = "CardHolderReportTypeSelectorContainer"
            };

            this.componentsStackPanel = new NStackPanel()
            {
                Direction = ENHVDirection.TopToBottom,
                UserClass = "ComponentsForReportType"
            };

            this.contentStackPanel.AddUserClass("StackPanelPaddingLarge");

            this.chooseLabel = new CH3Label(SR.SelectType) { UserClass = "LabelMarginsMedium" };
            this.doorBasedOnAccessLevelButton = new CSectionButton(SR.DoorBasedOnAccessLevel) { UserClass = "SelectorButtonWidth" };
            this.doorBasedOnCardTypeButton = new CSectionButton(SR.DoorBasedOnCardType) { UserClass = "SelectorButtonWidth" };

            this.componentsStackPanel.Add(this.chooseLabel);
            this.componentsStackPanel.Add(this.doorBasedOnAccessLevelButton);
            this.componentsStackPanel.Add(this.doorBasedOnCardTypeButton);

            this.contentStackPanel.Add(this.componentsStackPanel);
        }
    }
}
