/*
 * Builds the layout of one REX options group, titled primary or secondary by the RexType passed
 * in, and exposes its combo boxes, checkboxes and row panels so an owning view can fill, bind or
 * hide them. All widgets are created once in the constructor. GetWidget returns the outer
 * horizontal panel, which holds a left column of titled selection rows and a right column of
 * checkboxes.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls.Door.Rex
{
    public class RexOptionsControl : ControlBase
    {
        /// <summary>
        /// Read only while building, to choose the title text.
        /// </summary>
        private readonly RexType rexType;

        private NStackPanel mainLayoutPanel;
        private NStackPanel mainContentPanel;
        private NStackPanel leftContentPanel;
        private NStackPanel leftContentMainPanel;
        private NStackPanel rightContentPanel;
        private CH4Label titleLabel;
        private NLabel rexContactLabel;
        private CComboBox rexContactComboBox;
        private NStackPanel rexContactPanel;
        private NLabel rexContactSupervisionScheduleLabel;
        private CComboBox rexContactSupervisionScheduleComboBox;
        private NStackPanel rexContactSupervisionSchedulePanel;
        private NLabel rexBypassMessageScheduleLabel;
        private CComboBox rexBypassMessageScheduleComboBox;
        private NStackPanel rexBypassMessageSchedulePanel;
        private CCheckbox unlockOnRexCheckbox;
        private NStackPanel unlockOnRexPanel;
        private CCheckbox resettableRexFunctionCheckbox;
        private NStackPanel resettableRexFunctionPanel;

        /// <summary>
        /// Builds every widget eagerly, so all accessors below return non-null values as soon as
        /// construction returns.
        /// </summary>
        public RexOptionsControl(RexType rexType)
        {
            this.rexType = rexType;
            InitializeComponents();
        }

        public CComboBox RexContactComboBox => rexContactComboBox;

        public CComboBox RexContactSupervisionScheduleComboBox => rexContactSupervisionScheduleComboBox;

        public CComboBox RexBypassMessageScheduleComboBox => rexBypassMessageScheduleComboBox;

        public CCheckbox UnlockOnRexCheckbox => unlockOnRexCheckbox;

        public CCheckbox ResettableRexFunctionCheckbox => resettableRexFunctionCheckbox;

        public NStackPanel MainLayoutPanel => mainLayoutPanel;

        /// <summary>
        /// Row panels are exposed beside their controls so a caller can act on a label and its
        /// field together.
        /// </summary>
        public NStackPanel RexContactPanel => rexContactPanel;

        public NStackPanel RexContactSupervisionSchedulePanel => rexContactSupervisionSchedulePanel;

        public NStackPanel RexBypassMessageSchedulePanel => rexBypassMessageSchedulePanel;

        public NStackPanel UnlockOnRexPanel => unlockOnRexPanel;

        public NStackPanel ResettableRexFunctionPanel => resettableRexFunctionPanel;

        /// <summary>
        /// The outer panel is the root handed to the host; nested panels are reached only through
        /// it.
        /// </summary>
        public override NWidget GetWidget() => mainLayoutPanel;

        private void InitializeComponents()
        {
            mainLayoutPanel = new NStackPanel()
            {
                HorizontalSpacing = 75,
                Direction = ENHVDirection.LeftToRight
            };

            mainContentPanel = new NStackPanel()
            {
                HorizontalSpacing = 50,
                FillMode = ENStackFillMode.Last,
                Direction = ENHVDirection.LeftToRight
            };

            // Left padding of 20 indents the three selection rows relative to the title placed
            // above them in leftContentPanel.
            leftContentMainPanel = new NStackPanel()
            {
                VerticalSpacing = 15,
                Padding = new NMargins(20, 0, 0, 0)
            };

            leftContentPanel = new NStackPanel()
            {
                VerticalSpacing = 15
            };

            // Checkbox rows stack from the top with 45 units between them and 3 units of bottom
            // padding.
            rightContentPanel = new NStackPanel()
            {
                Direction = ENHVDirection.TopToBottom,
                VerticalSpacing = 45,
                VerticalPlacement = ENVerticalPlacement.Top,
                FillMode = ENStackFillMode.AllUniform,
                UniformHeights = ENUniformSize.Never,
                Padding = new NMargins(0, 0, 0, 3)
            };

            // Any rexType other than Primary gets the secondary title.
            titleLabel = new CH4Label()
            {
                Text = rexType == RexType.Primary ? SR.PrimaryRexOptions : SR.SecondaryRexOptions,
                Padding = new NMargins(0, 0, 0, 10),
            };
            // Tags the title with the Separator user class; the bottom padding of 10 keeps it
            // clear of the rows.
            titleLabel.AddUserClass("Separator");

            rexContactPanel = new NStackPanel();

            rexContactSupervisionSchedulePanel = new NStackPanel();

            rexBypassMessageSchedulePanel = new NStackPanel();

            // Checkbox rows run left to right with 5 units between items.
            unlockOnRexPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalSpacing = 5
            };            

            resettableRexFunctionPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalSpacing = 5
            };

            rexContactLabel = new CFieldLabel(SR.RexContact);

            // All three combo boxes share the RexComboBox user class, so they can be styled
            // together.
            rexContactComboBox = new CComboBox()
            {
                Hint = SR.ChooseDoorContact,
                UserClass = "RexComboBox"
            };

            rexContactSupervisionScheduleLabel = new CFieldLabel(SR.RexContactSupervisionSchedule);

            rexContactSupervisionScheduleComboBox = new CComboBox()
            {
                Hint = SR.ChooseSchedule,
                UserClass = "RexComboBox"
            };

            rexBypassMessageScheduleLabel = new CFieldLabel(SR.RexBypassMessageSchedule);

            rexBypassMessageScheduleComboBox = new CComboBox()
            {
                Hint = SR.ChooseSchedule,
                UserClass = "RexComboBox"
            };

            unlockOnRexCheckbox = new CCheckbox(SR.UnlockOnRex);

            resettableRexFunctionCheckbox = new CCheckbox(SR.ResettableRexFunction);

            // Each row holds its label, then its combo box.
            rexContactPanel.Add(rexContactLabel);
            rexContactPanel.Add(rexContactComboBox);

            rexContactSupervisionSchedulePanel.Add(rexContactSupervisionScheduleLabel);
            rexContactSupervisionSchedulePanel.Add(rexContactSupervisionScheduleComboBox);

            rexBypassMessageSchedulePanel.Add(rexBypassMessageScheduleLabel);
            rexBypassMessageSchedulePanel.Add(rexBypassMessageScheduleComboBox);

            // Add order sets the on-screen order: contact, supervision schedule, then bypass
            // message schedule, all under the title.
            leftContentMainPanel.Add(rexContactPanel);
            leftContentMainPanel.Add(rexContactSupervisionSchedulePanel);
            leftContentMainPanel.Add(rexBypassMessageSchedulePanel);
            leftContentPanel.Add(titleLabel);
            leftContentPanel.Add(leftContentMainPanel);

            unlockOnRexPanel.Add(unlockOnRexCheckbox);
            resettableRexFunctionPanel.Add(resettableRexFunctionCheckbox);

            // The resettable REX checkbox sits above unlock on REX.
            rightContentPanel.Add(resettableRexFunctionPanel);
            rightContentPanel.Add(unlockOnRexPanel);

            // Left column first, then the checkbox column 75 units to its right.
            mainLayoutPanel.Add(leftContentPanel);
            mainLayoutPanel.Add(rightContentPanel);
        }
    }
}
