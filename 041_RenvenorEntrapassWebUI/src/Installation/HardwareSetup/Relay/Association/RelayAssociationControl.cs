/*
 * Lays out the relay association inputs, a map combo box and a camera video view combo box, side
 * by side in one horizontal stack. Both combo boxes expose their selection changes through the
 * single AssociationComboBoxChange event. Read-only properties return the combo boxes created in
 * InitializeComponents, so owners can fill them but cannot replace them.
 */
namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Relay.Association
{
    #region Using Directives

    using System;

    using Nevron.Nov.Dom;
    using Nevron.Nov.Layout;
    using Nevron.Nov.UI;
    using Nevron.Nov.UI.Security;
    using Nevron.Nov.Formatting;

    using Renvenor.Entrapass.Web.NOV;
    using Renvenor.Entrapass.Web.UI.Controls;
    using Renvenor.Entrapass.Web.UI.Resources;

    #endregion

    public class RelayAssociationControl : ControlBase
    {
        private NStackPanel mainPanel;
        private CComboBox cameraVideoComboBox;
        private CComboBox mapComboBox;

        public RelayAssociationControl() : base()
        {
            InitializeComponents();
        }

        #region Events

        /// <summary>
        /// Raised when either the map or the camera combo box changes selection. The sender is this
        /// control, not the combo box.
        /// </summary>
        public event EventHandler<NValueChangeEventArgs> AssociationComboBoxChange;

        #endregion

        #region Properties

        /// <summary>
        /// Returns the backing field, which stays null if InitializeComponents has not run.
        /// </summary>
        public CComboBox MapComboBox => mapComboBox;

        public CComboBox CameraVideoComboBox => cameraVideoComboBox;

        #endregion

        #region Overrides

        public override NWidget GetWidget() => this.mainPanel;

        #endregion

        private void AssociationComboBox_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            // The null-conditional call makes a change with no subscribers a no-op.
            AssociationComboBoxChange?.Invoke(this, arg);
        }

        private void InitializeComponents()
        {
            // LeftToRight puts the map and camera groups next to each other rather than stacked.
            mainPanel = new NStackPanel
            {
                FillMode = ENStackFillMode.GrowOrShrink,
                FitMode = ENStackFitMode.GrowOrShrink,
                Direction = ENHVDirection.LeftToRight,
                VerticalSpacing = 10,
                HorizontalPlacement = ENHorizontalPlacement.Left,
            };

            var mapStackPanel = new NStackPanel
            {
                new CFieldLabel(SR.Map),
                (mapComboBox = new CComboBox
                {
                    UserClass = "HarwareSetupMaxCharacterComboBox",
                    Hint = SR.ChooseMap
                }),
            };
            // Subscribing happens after the initializer because the field is only set once the
            // panel expression runs.
            mapComboBox.SelectedIndexChanged += AssociationComboBox_SelectedIndexChanged;

            var cameraVideoStackPanel = new NStackPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Left,
            };
            cameraVideoStackPanel.Add(new CFieldLabel(SR.CameraVideoView));
            cameraVideoStackPanel.Add(cameraVideoComboBox = new CComboBox
            {
                UserClass = "HarwareSetupMaxCharacterComboBox",
                Hint = SR.ChooseCameraVideoView
            });
            cameraVideoComboBox.SelectedIndexChanged += AssociationComboBox_SelectedIndexChanged;

            // The map group is added first, so it sits to the left of the camera group.
            mainPanel.Add(mapStackPanel);
            mainPanel.Add(cameraVideoStackPanel);
        }
    }
}
