/*
 * Shows a fixed warning icon beside a single-line description inside a dock panel, and passes the
 * title and icon on as view properties. The panel is built once in the constructor, and
 * GetContentWidget and GetWidget both return that same instance.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.NOV;

namespace Renvenor.Entrapass.Web.UI.NativeWindow
{
    public class GenericConfirmationView : ViewBase
    {
        private readonly string description;

        #region Constructors
        public GenericConfirmationView(object icon, string title, string description) : base(title)
        {
            this.Icon = icon;
            this.Title = title;
            this.description = description;
            InitializeComponents();
        }
        #endregion Constructors
        public override void SendAnalytics()
        {
        }
        #region Private

        protected override NWidget GetContentWidget()
        {
            return mainPanel;
        }

        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        private NDockPanel mainPanel;
        private CH5Label confirmationDescriptionLabel;

        private void InitializeComponents()
        {
            mainPanel = new NDockPanel();
            mainPanel.AddUserClass("GenericErrorWindowMainPanel");

            // NoWrap keeps a long description on one line instead of breaking it.
            confirmationDescriptionLabel = new CH5Label(description) { TextWrapMode = ENTextWrapMode.NoWrap };

            NImageBox warningIcon = new NImageBox(CResources.Image_Various_warning_warning_png);
            // The chained assignment pins the icon at 30 by 30.
            warningIcon.MaxHeight = warningIcon.MinHeight = warningIcon.MaxWidth = warningIcon.MinWidth = 30;

            // BalancedDivision lays out the icon and label as one pair.
            NPairBox descriptionPanel = new NPairBox(warningIcon, confirmationDescriptionLabel, ENPairBoxRelation.BalancedDivision);

            // Docking in Center lets the pair take all the panel's space.
            mainPanel.Add(descriptionPanel, Nevron.Nov.Layout.ENDockArea.Center);
        }


        #endregion Private
    }
}
