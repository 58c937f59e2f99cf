/*
 * Builds the layout for one group of swipe parameters, double or triple, and exposes its input
 * controls so other code can fill and read them. The constructor records the swipe type and builds
 * the whole control tree at once; the type changes only the title, the action label and the
 * checkbox text. GetWidget returns the root stack: a Separator-tagged title above a padded panel
 * that holds, in order, the action picker, the delay entry with its error label, the relay picker
 * and the relock checkbox.
 */
using System;

using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls.Door.MultiSwipe
{
    public class DoorSwipeParametersControl : ControlBase
    {
        #region Constructors

        /// <summary>
        /// Defaults to double swipe; any SwipeType other than Double gets the triple-swipe texts.
        /// </summary>
        public DoorSwipeParametersControl(SwipeType swipeType = SwipeType.Double)
        {
            this.swipeType = swipeType;
            InitializeComponents();
        }

        #endregion

        #region Public properties

        public CComboBox SwipeActionComboBox
        {
            get { return swipeActionComboBox; }
        }

        public NMaskedTextBox DelayMaskTextBox
        {
            get { return delayMaskTextBox; }
        }

        public CComboBox SwipeActionRelayComboBox
        {
            get { return swipeActionRelayComboBox; }
        }

        /// <summary>
        /// Returns the same field for both swipe types despite its double-swipe name; only the
        /// checkbox text differs.
        /// </summary>
        public CCheckbox RelockOnAccessOnSwipeCheckbox
        {
            get { return relockOnAccessOnDoubleSwipeCheckbox; }
        }

        public CErrorMessageLabel DelayTimeErrorMessageLabel
        {
            get { return delayTimeErrorMessageLabel; }
        }

        public CFieldLabel DelayLabel
        {
            get { return delayLabel; }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Returns the root panel created in InitializeComponents, which the constructor always
        /// calls, so it is non-null for every constructed instance.
        /// </summary>
        public override NWidget GetWidget()
        {
            return mainLayoutPanel;
        }

        #endregion

        #region Private methods

        private void InitializeComponents()
        {
            mainLayoutPanel = new CStackPanel {VerticalSpacing = 15d, Direction = ENHVDirection.TopToBottom};
            relockOnAccessOnDoubleSwipePanel = new CStackPanel
            {
                Direction = ENHVDirection.LeftToRight, HorizontalSpacing = 5d
            };

            titleLabel = new CH4Label
            {
                Text = swipeType == SwipeType.Double ? SR.DoubleSwipeParameters : SR.TripleSwipeParameters,
                Padding = new NMargins(0,0,0,10)
            };
            // Tags the title with the Separator user class; the bottom padding of 10 set above
            // adds space before the fields.
            this.titleLabel.AddUserClass("Separator");

            swipeActionLabel = new CFieldLabel
            {
                Text = swipeType == SwipeType.Double ? SR.DoubleSwipeActions : SR.TripleSwipeActions
            };
            swipeActionComboBox = new CComboBox();

            delayLabel = new CFieldLabel(SR.Delay);
            // The eight-character hh:mm:ss mask uses '0' as its prompt, so unfilled positions show
            // as zeros rather than blanks.
            delayMaskTextBox = new NMaskedTextBox {UserClass = "TimeEntryMaskedTextBox", Mask = "00:00:00", PromptChar = '0', TextAlign = ENTextHorzAlign.Right };

            swipeActionRelayLabel = new CFieldLabel(SR.Relay);
            swipeActionRelayComboBox = new CComboBox {Hint = SR.ChooseRelay};

            if (swipeType == SwipeType.Double)
            {
                relockOnAccessOnDoubleSwipeCheckbox = new CCheckbox(SR.RelockOnAccessOndoubleSwipe);
            }
            else
            {
                relockOnAccessOnDoubleSwipeCheckbox = new CCheckbox(SR.RelockOnAccessOnTripleSwipe);
            }

            swipeActionPanels = new CStackPanel {Direction = ENHVDirection.TopToBottom};            
            swipeActionPanels.Add(swipeActionLabel);
            swipeActionPanels.Add(swipeActionComboBox);

            delayPanels = new CStackPanel {Direction = ENHVDirection.TopToBottom};
            delayMaskHintLabel = new NLabel(SR.hh_mm_ss) {UserClass = "Hint"};
            // The text box and its hh:mm:ss hint share the width equally; the outer pair box below
            // places the Delay label beside this pair.
            delayMaskPairBox = new NPairBox(delayMaskTextBox, delayMaskHintLabel)
            {
                BoxesRelation = ENPairBoxRelation.EqualSize, Spacing = 5
            };
            // Sits under the delay row inside delayPanels, so a delay error message appears
            // directly below the time entry.
            delayTimeErrorMessageLabel = new CErrorMessageLabel {UserClass = "DoorEditErrorMessageLabel"};
            delayTimeValuePairBox = new NPairBox(delayLabel, delayMaskPairBox)
            {
                BoxesRelation = ENPairBoxRelation.EqualClientArea
            };
            delayPanels.Add(delayTimeValuePairBox);
            delayPanels.Add(delayTimeErrorMessageLabel);
                        
            swipeActionRelayPanels = new CStackPanel {Direction = ENHVDirection.TopToBottom};
            swipeActionRelayPanels.Add(swipeActionRelayLabel);
            swipeActionRelayPanels.Add(swipeActionRelayComboBox);

            relockOnAccessOnDoubleSwipePanel.Add(relockOnAccessOnDoubleSwipeCheckbox);
            
            // The horizontal padding of 20 indents all four sections relative to the title above
            // them.
            NStackPanel newPanel = new NStackPanel
            {
                Padding = new NMargins(20, 0),
                VerticalSpacing=15,
            };
            newPanel.Add(this.swipeActionPanels);
            newPanel.Add(this.delayPanels);
            newPanel.Add(this.swipeActionRelayPanels);
            newPanel.Add(this.relockOnAccessOnDoubleSwipePanel);

            this.mainLayoutPanel.Add(this.titleLabel);
            this.mainLayoutPanel.Add(newPanel);
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Read only while the controls are built, so changing it afterwards would not update any
        /// texts.
        /// </summary>
        private SwipeType swipeType;
        private CStackPanel mainLayoutPanel;
        private CH4Label titleLabel;
        private CFieldLabel swipeActionLabel;
        private CComboBox swipeActionComboBox;
        private CFieldLabel delayLabel;
        private NMaskedTextBox delayMaskTextBox;
        private NLabel delayMaskHintLabel;
        private NPairBox delayMaskPairBox;
        private CFieldLabel swipeActionRelayLabel;
        private CComboBox swipeActionRelayComboBox;
        private CCheckbox relockOnAccessOnDoubleSwipeCheckbox;
        private CStackPanel relockOnAccessOnDoubleSwipePanel;
        private CStackPanel swipeActionPanels;
        private CStackPanel delayPanels;
        private CStackPanel swipeActionRelayPanels;
        private NPairBox delayTimeValuePairBox;
        private CErrorMessageLabel delayTimeErrorMessageLabel;

        #endregion
    }
}
