/*
 * Shows a label and four section buttons that pick the card holder report type: entire database,
 * door, card type or access level. Each click runs a command that writes the matching value to the
 * view model's ReportType. Only if that succeeds does SetActive restyle the buttons and ask the
 * view model to recheck whether the next step is enabled. Because the command body runs before
 * SetActive, the recheck sees the newly chosen type.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Report.CardHolder
{
    using global::Renvenor.Entrapass.Web.NOV;
    using Nevron.Nov.UI;
    using Renvenor.Entrapass.Web.UI.Controls;
    using Nevron.Nov;
    using Nevron.Nov.Dom;
    using Nevron.Nov.Entrapass;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.Layout;
    using Nevron.Nov.Text;
    using Renvenor.Entrapass.SmartService.Client;
    using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
    using Renvenor.Entrapass.Web.UI.Controls.TableListView;
    using Renvenor.Entrapass.Web.UI.Mvvm;
    using Renvenor.Entrapass.Web.UI.Operation.Report.CommonControls;
    using Renvenor.Entrapass.Web.UI.Resources;

    public class ReportTypeSelectorControl : ControlBase
    {
        private readonly CardHolderReportViewModel viewModel;

        private NStackPanel contentStackPanel;

        private NStackPanel componentsStackPanel;

        private NLabel chooseLabel;

        /// <summary>
        /// These four buttons are the only ones SetActive clears, so a new report type button must
        /// also be added to SetActive.
        /// </summary>
        private CSectionButton entireDatabaseButton;

        private CSectionButton doorButton;

        private CSectionButton cardTypeButton;

        private CSectionButton accessLevelButton;

        public ReportTypeSelectorControl(CardHolderReportViewModel viewModel)
        {
            this.viewModel = viewModel;
            this.InitializeComponents();
            this.InitializeCommands();
        }

        public override NWidget GetWidget()
        {
            return this.contentStackPanel;
        }

        private void InitializeCommands()
        {
            // The lambda takes the view model and returns the action to run, so the ReportType
            // assignment happens on click, not when the command is registered.
            this.Command<CardHolderReportViewModel>(this.viewModel, m => () =>
            {
                m.ReportType = Report.ReportType.CardHolderEntireDatabaseReport;
            }).ClickOn(this.entireDatabaseButton, true).ContinueWith(() => this.SetActive(this.entireDatabaseButton), ExecutionMode.OnSuccess);

            this.Command<CardHolderReportViewModel>(this.viewModel, m => () =>
            {
                m.ReportType = Report.ReportType.CardHolderDoorReport;
            }).ClickOn(this.doorButton, true).ContinueWith(() => this.SetActive(this.doorButton), ExecutionMode.OnSuccess);

            this.Command<CardHolderReportViewModel>(this.viewModel, m => () =>
            {
                m.ReportType = Report.ReportType.CardHolderCardTypeReport;
            }).ClickOn(this.cardTypeButton, true).ContinueWith(() => this.SetActive(this.cardTypeButton), ExecutionMode.OnSuccess);

            this.Command<CardHolderReportViewModel>(this.viewModel, m => () =>
            {
                m.ReportType = Report.ReportType.CardHolderAccessLevelReport;
            }).ClickOn(this.accessLevelButton, true).ContinueWith(() => this.SetActive(this.accessLevelButton), ExecutionMode.OnSuccess);
        }

        /// <summary>
        /// Removes both the "selected" and "Active" classes from all four buttons before marking
        /// the clicked one "Active", so after a click exactly one of them carries "Active"; this
        /// method adds only "Active".
        /// </summary>
        private void SetActive(CSectionButton button)
        {
            this.entireDatabaseButton.RemoveUserClass("selected");
            this.entireDatabaseButton.RemoveUserClass("Active");
            this.doorButton.RemoveUserClass("selected");
            this.doorButton.RemoveUserClass("Active");
            this.cardTypeButton.RemoveUserClass("selected");
            this.cardTypeButton.RemoveUserClass("Active");
            this.accessLevelButton.RemoveUserClass("selected");
            this.accessLevelButton.RemoveUserClass("Active");


            button.AddUserClass("Active");

            // Runs after the style change and after the command has set ReportType, so the check
            // uses the new type. For example, clicking Door sets CardHolderDoorReport, then marks
            // doorButton Active, then runs this check.
            this.viewModel.CheckReportTypeNextEnabled();
        }

        private void InitializeComponents()
        {
            this.contentStackPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                UserClass = "CardHolderReportTypeSelectorContainer",
            };

            // The outer container runs left to right but holds only this vertical panel, so the
            // label and buttons stack top to bottom inside it.
            this.componentsStackPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                UserClass = "ComponentsForReportType"
            };

            this.chooseLabel = new CH3Label(SR.ChooseCardHolderListBasedOn)
            {
                UserClass = "LabelMarginsMedium"
            };
            this.entireDatabaseButton = new CSectionButton(SR.EntireDatabase)
            {
                UserClass = "SelectorButtonWidth"
            };
            this.doorButton = new CSectionButton(SR.Door)
            {
                UserClass = "SelectorButtonWidth"
            };
            this.cardTypeButton = new CSectionButton(SR.CardType)
            {
                UserClass = "SelectorButtonWidth"
            };
            this.accessLevelButton = new CSectionButton(SR.AccessLevel)
            {
                UserClass = "SelectorButtonWidth"
            };

            // The order of these Add calls sets the order on screen: label, then entire database,
            // door, card type and access level.
            this.componentsStackPanel.Add(this.chooseLabel);
            this.componentsStackPanel.Add(this.entireDatabaseButton);
            this.componentsStackPanel.Add(this.doorButton);
            this.componentsStackPanel.Add(this.cardTypeButton);
            this.componentsStackPanel.Add(this.accessLevelButton);

            this.contentStackPanel.Add(this.componentsStackPanel);
        }
    }
}
