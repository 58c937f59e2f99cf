/*
 * Builds the relay activation form as a vertical stack of two sections. The first section takes a
 * temporary activation timer in a masked hh:mm:ss field, with an error label below it. The second
 * section holds the schedule and disable-action-relay combo boxes. The inner widgets are exposed
 * as properties so an owner can fill and read them. Selection changes from both combo boxes are
 * forwarded through the single ActivationComboBoxChange event. GetWidget returns the root panel
 * that the constructor builds.
 */
namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Relay.Activation
{
    #region Using Directives

    using System;

    using Nevron.Nov.DataFormats;
    using Nevron.Nov.Dom;
    using Nevron.Nov.Formatting;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.Layout;
    using Nevron.Nov.UI;
    using Nevron.Nov.UI.Security;

    using Renvenor.Entrapass.Web.NOV;
    using Renvenor.Entrapass.Web.UI.Controls;
    using Renvenor.Entrapass.Web.UI.Resources;

    #endregion

    public class RelayActivationControl : ControlBase
    {
        /// <summary>
        /// Root panel returned by GetWidget; it holds the temporary activation group first and the
        /// automated mode panel second.
        /// </summary>
        private NStackPanel mainPanel;
        /// <summary>
        /// Keeps the timer text box and its hh:mm:ss hint on one row, with the text box first.
        /// </summary>
        private NPairBox activationTimerPairBox;

        public RelayActivationControl() : base()
        {
            // Every property and the root panel stay null until this runs, so building here makes
            // GetWidget and the properties usable right after construction.
            InitializeComponents();
        }

        #region Events

        /// <summary>
        /// Raised for either combo box. The sender is this control rather than the combo box that
        /// changed.
        /// </summary>
        public event EventHandler<NValueChangeEventArgs> ActivationComboBoxChange;

        #endregion

        #region Properties

        /// <summary>
        /// The setter is public, but the layout keeps the instance created in InitializeComponents.
        /// Assigning a new box later does not put the new one on screen.
        /// </summary>
        public NMaskedTextBox ActivationTimerTextBox { get; set; }

        public CComboBox ScheduleComboBox { get; set; }

        public CComboBox DisableActionRelayComboBox { get; set; }

        public CErrorMessageLabel ActivationTimerErrorMessage { get; set; }

        public CFieldLabel ActivationTimerLabel { get; set; }

        /// <summary>
        /// Contains the timer label, the timer pair box and the error label, in that order. The
        /// section header sits outside it, in the enclosing group.
        /// </summary>
        public NStackPanel TemporaryActivationPanel { get; set; }

        #endregion

        #region Overrides

        public override NWidget GetWidget() => this.mainPanel;

        #endregion

        private void ActivationComboBox_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            // When no handler is subscribed, the change is simply dropped.
            ActivationComboBoxChange?.Invoke(this, arg);
        }

        private void InitializeComponents()
        {
            mainPanel = new NStackPanel
            {
                UserClass = "HardwareSetupSidePadding",
                FillMode = ENStackFillMode.GrowOrShrink,
                FitMode = ENStackFitMode.GrowOrShrink,
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                HorizontalSpacing = 100,
            };

            var temporaryActivationGroup = new NStackPanel
            {
                VerticalSpacing = 10,
            };

            var temporaryActivationHeader = new CH4Label(SR.TemporaryActivation)
            {
                Padding = new NMargins(0, 0, 0, 10),
            };
            temporaryActivationHeader.AddUserClass("Separator", false);

            ActivationTimerLabel = new CFieldLabel(SR.TemporaryActivationTimer);

            // The mask gives six digit slots split by colons, matching the hh:mm:ss hint. Unfilled
            // slots show '0', so an empty field reads as 00:00:00.
            ActivationTimerTextBox = new NMaskedTextBox()
            {
                Margins = new NMargins(0, 0, 5, 0),
                Mask = "00:00:00",
                PromptChar = '0',
            };

            var hintLabel = new CFieldLabel(SR.hh_mm_ss)
            {
                UserClass = "Hint",
                VerticalPlacement = ENVerticalPlacement.Bottom,
            };

            // Bottom placement lines the pair up with the bottom-aligned hint label.
            activationTimerPairBox = new NPairBox(ActivationTimerTextBox, hintLabel, ENPairBoxRelation.Box1BeforeBox2)
            {
                VerticalPlacement = ENVerticalPlacement.Bottom
            };

            ActivationTimerErrorMessage = new CErrorMessageLabel();

            TemporaryActivationPanel = new NStackPanel
            {
                UserClass = "HardwareSetupSidePadding",
            };
            TemporaryActivationPanel.AddUserClass("RelayActivationTimerContainer", false);

            TemporaryActivationPanel.Add(ActivationTimerLabel);
            TemporaryActivationPanel.Add(activationTimerPairBox);
            TemporaryActivationPanel.Add(ActivationTimerErrorMessage);

            temporaryActivationGroup.Add(temporaryActivationHeader);
            temporaryActivationGroup.Add(TemporaryActivationPanel);

            var automatedActivationModeGroup = new NStackPanel
            {
                VerticalSpacing = 15,
                UserClass = "HardwareSetupSidePadding",
            };

            // The parenthesised assignment inside the collection initializer stores the combo box
            // in its property while also adding it under its label.
            automatedActivationModeGroup.Add(new NStackPanel
            {
                new CFieldLabel(SR.Schedule),
                (ScheduleComboBox = new CComboBox()
                {
                    UserClass = "HarwareSetupMaxCharacterComboBox",
                    Hint = SR.ChooseSchedule,
                }),
            });
            automatedActivationModeGroup.Add(new NStackPanel
            {
                new CFieldLabel(SR.DisableActionRelay),
                (DisableActionRelayComboBox = new CComboBox()
                {
                    UserClass = "HarwareSetupMaxCharacterComboBox",
                    Hint = SR.ChooseSchedule,
                }),
            });

            // Both combo boxes share one handler, so subscribers see a single event stream for
            // either selection.
            ScheduleComboBox.SelectedIndexChanged += ActivationComboBox_SelectedIndexChanged;
            DisableActionRelayComboBox.SelectedIndexChanged += ActivationComboBox_SelectedIndexChanged;

            var automatedActivationModeHeader = new CH4Label(SR.AutomatedActivationMode)
            {
                Padding = new NMargins(0, 0, 0, 10),
            };
            automatedActivationModeHeader.AddUserClass("Separator", false);

            var automatedActivationModePanel = new NStackPanel
            {
                VerticalSpacing = 10,
                HorizontalPlacement = ENHorizontalPlacement.Left,
            };
            automatedActivationModePanel.Add(automatedActivationModeHeader);
            automatedActivationModePanel.Add(automatedActivationModeGroup);

            // Adding order sets display order: temporary activation above automated activation
            // mode.
            mainPanel.Add(temporaryActivationGroup);
            mainPanel.Add(automatedActivationModePanel);
        }
    }
}
