/*
 * Wraps a single comment text box, capped at 10000 characters, in a stack panel that GetWidget
 * returns.
 */
namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Relay.Comment
{
    #region Using Directives


    using Nevron.Nov.Dom;
    using Nevron.Nov.Layout;
    using Nevron.Nov.UI;
    using Nevron.Nov.UI.Security;
    using Nevron.Nov.Formatting;

    using Renvenor.Entrapass.Web.UI.Controls;

    #endregion

    public class RelayCommentControl : ControlBase
    {
        private NStackPanel mainPanel;

        public RelayCommentControl() : base()
        {
            this.InitializeComponents();
        }

        #region Properties

        /// <summary>
        /// Declared as CTextBox but set to a CCommentTextBox instance.
        /// </summary>
        public CTextBox CommentTextBox { get; set; }

        #endregion

        #region Overrides

        public override NWidget GetWidget() => this.mainPanel;

        #endregion

        private void InitializeComponents()
        {
            // MaxLength caps input at 10000 characters.
            CommentTextBox = new CCommentTextBox
            {
                UserClass = "HardwareSetupComment",
                MaxLength = 10000,
            };

            mainPanel = new NStackPanel
            {
                CommentTextBox
            };
        }
    }
}
