/*
 * Builds the Settings section of the Options view: a title and two rows, each holding a label and
 * a Reset button, one for operator settings and one for warning dialogs. The constructor creates
 * the view model, builds the widgets, and then binds the buttons. Each click shows an OK/Cancel
 * confirmation and calls the matching reset on the view model only when the result is OK.
 * GetWidget hands the root panel to the host.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Nevron.Nov.Host.Tasks;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.NOV;
using Nevron.Nov.Animation;
using System.Linq;
using Renvenor.Entrapass.Web.Business.Services;
using Nevron.Nov.DataFormats;
using Nevron.Nov.UI.STime;
using Renvenor.Entrapass.SmartService.Client;


using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;


namespace Renvenor.Entrapass.Web.UI.Main.Options
{
    public class OptionsSettingsControl : ControlBase
    {
        #region Fields
        /// <summary>
        /// Receives the two reset requests once the user has confirmed them.
        /// </summary>
        private OptionsSettingsControlViewModel viewModel;
        private NStackPanel optionsSettingsStackPanel;

        private NLabel settingsTitle;

        private CH5Label operatorSettingsLabel;
        private CSecondaryButton operatorSettingsButton;
        private NStackPanel operatorSettingsStackPanel;

        private CH5Label warningDialogsLabel;
        private CSecondaryButton warningDialogsButton;
        private NStackPanel warningDialogsStackPanel;
        #endregion

        #region Constructor
        public OptionsSettingsControl()
        {
            this.viewModel = new OptionsSettingsControlViewModel();
            this.InitializeControl();
            // Bindings attach to the buttons created by InitializeControl, so they must run after
            // it; the buttons would not exist otherwise.
            this.SetBindings();

        }
        #endregion

        public override NWidget GetWidget()
        {
            return optionsSettingsStackPanel;
        }

        #region Widgets
        private void SetBindings()
        {
            // The command ignores its model argument and simply calls the click handler, which
            // runs the whole confirmation flow.
            this.Command(viewModel, m => async () =>
            {
                ResetWarnings_Click();
            })
            .ClickOn(warningDialogsButton);

            this.Command(viewModel, m => async () =>
            {
                ResetOperatorSettings_Click();
            })
            .ClickOn(operatorSettingsButton);
        }

        private void ResetOperatorSettings_Click()
        {
            // WindowResult is read as soon as the call returns. Any result other than OK,
            // including Cancel, leaves the operator settings unchanged.
            NativeWindowViewModel context = ApplicationContext.Current.WindowManager.ShowOkCancelConfirmation(null, SR.ResetOperatorSettings, SR.ResetOperatorSettingsText, true);
            if (context.WindowResult == ENWindowResult.OK)
            {
                this.viewModel.ResetOperatorSettings();
            }
        }

        private void ResetWarnings_Click()
        {
            // Same confirmation pattern as the operator row. Only OK clears the stored
            // warning-dialog choices through the view model.
            NativeWindowViewModel context = ApplicationContext.Current.WindowManager.ShowOkCancelConfirmation(null, SR.ResetWarningDialogs, SR.ResetWarningDialogsText, true);
            if (context.WindowResult == ENWindowResult.OK) 
            {
                this.viewModel.ResetWarningDialogs();
            }
        }

        private void InitializeControl()
        {
            // The root panel carries the shared options container class and a left padding of 30.
            this.optionsSettingsStackPanel = new NStackPanel() { UserClass = "OptionsMainContainer", Padding = new NMargins(30, 0, 0, 0) };

            // A CH1Label is stored in the NLabel field and given the "Separator" class, which sets
            // it apart from the rows below.
            this.settingsTitle = new CH1Label(SR.Settings);
            this.settingsTitle.AddUserClass("Separator");

            this.operatorSettingsLabel = new CH5Label(SR.OperatorSettings);
            this.operatorSettingsButton = new CSecondaryButton(SR.Reset);
            // The label and button sit side by side, left to right. The warning row below uses the
            // same layout and class so that the two rows line up.
            this.operatorSettingsStackPanel = new NStackPanel() { Direction = ENHVDirection.LeftToRight, FillMode = ENStackFillMode.Last, UserClass = "ScheduleAndSaveContent" };
            
            this.operatorSettingsStackPanel.Add(this.operatorSettingsLabel);
            this.operatorSettingsStackPanel.Add(this.operatorSettingsButton);

            this.warningDialogsLabel = new CH5Label(SR.WarningDialogs);
            this.warningDialogsButton = new CSecondaryButton(SR.Reset);
            this.warningDialogsStackPanel = new NStackPanel() { Direction = ENHVDirection.LeftToRight, FillMode = ENStackFillMode.Last, UserClass = "ScheduleAndSaveContent" };
            
            this.warningDialogsStackPanel.Add(this.warningDialogsLabel);
            this.warningDialogsStackPanel.Add(this.warningDialogsButton);

            // Groups both rows into a single child so they stack together under the title.
            NStackPanel ncollection = new NStackPanel();
            ncollection.Add(operatorSettingsStackPanel);
            ncollection.Add(warningDialogsStackPanel);



            optionsSettingsStackPanel.Add(settingsTitle);
            optionsSettingsStackPanel.Add(ncollection);
        }
        #endregion 

    }

}
