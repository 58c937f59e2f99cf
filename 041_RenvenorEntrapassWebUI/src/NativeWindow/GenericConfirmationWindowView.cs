/*
 * Presents only the description, as a centered label with a top margin, and stores the title and
 * icon as view properties. The label is built in the constructor. GetContentWidget wraps it in a
 * new stack panel on each call.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.NativeWindow
{
    public class GenericConfirmationWindowView : ViewBase
    {
        private readonly string description;

        #region Constructors
        public GenericConfirmationWindowView(object icon, string title, string description) : base(title)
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
            NStackPanel parentPanel = new NStackPanel();
            parentPanel.Add(confirmationDescriptionLabel);
            return parentPanel;
        }

        private NLabel confirmationDescriptionLabel;
        private void InitializeComponents()
        {
            confirmationDescriptionLabel = new NLabel(description);
            confirmationDescriptionLabel.HorizontalPlacement = ENHorizontalPlacement.Center;
            // A top margin of 20 pushes the text down from the window header.
            confirmationDescriptionLabel.Margins = new NMargins(0, 20, 0, 0);
        }
        #endregion Private
    }
}
