/*
 * Shows a caller-supplied symbol image at a fixed 30 by 30 size beside a single-line description
 * inside a dock panel. The constructor wraps the description text in a CH5Label that does not
 * wrap, stores the symbol, and then builds the layout, which GetContentWidget returns unchanged.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.NOV;

namespace Renvenor.Entrapass.Web.UI.NativeWindow
{
    public class GenericMessageView : ViewBase
    {
        private readonly CH5Label description;

        bool isWarning = false;
        #region Constructors
        public GenericMessageView(string title, string description, NImage symbol) : base(title)
        { 
            // The symbol must be stored before InitializeComponents runs, because that method
            // builds the image box from it.
            this.symbol = symbol;
            this.Title = title;
            this.description = new CH5Label(description) { TextWrapMode = ENTextWrapMode.NoWrap };
            InitializeComponents();
        }

        #endregion Constructors

        #region Private

        private NDockPanel mainPanel;

        private NWidget descriptionWidget;

        private NImage symbol;

        private void InitializeComponents()
        {
            mainPanel = new NDockPanel();
            mainPanel.UserClass = "GenericErrorWindowMainPanel";

            // If the converted widget is an NLabel, wrapping is turned off on it again; otherwise
            // the widget is used as it is.
            descriptionWidget = NWidget.FromObject(description);
            if (descriptionWidget is NLabel descriptionLabel)
                descriptionLabel.TextWrapMode = ENTextWrapMode.NoWrap;

            NImageBox warningIcon = new NImageBox(symbol);
            // Equal minimum and maximum sizes fix the symbol at 30 by 30 whatever the image's own
            // size.
            warningIcon.MaxHeight = warningIcon.MinHeight = warningIcon.MaxWidth = warningIcon.MinWidth = 30;
            

            // BalancedDivision lays out the symbol and the description widget as one pair.
            NPairBox descriptionPanel = new NPairBox(warningIcon, descriptionWidget, ENPairBoxRelation.BalancedDivision);


            mainPanel.Add(descriptionPanel, Nevron.Nov.Layout.ENDockArea.Center);
        }

        public override void SendAnalytics()
        {
        }

        protected override NWidget GetContentWidget()
        {
            return mainPanel;
        }

        public override void Created()
        {
            base.Created();
        }
        #endregion Private
    }
}
