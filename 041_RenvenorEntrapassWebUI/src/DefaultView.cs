using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI
{
    /// <summary>
    /// The empty page of a new tab; the tab's menu offers the screens to open in it.
    /// </summary>
    public class DefaultView : ViewBase
    {
        private readonly NDockPanel mainPanel = new NDockPanel();

        public DefaultView()
            : base(SR.NewTab)
        {
            Title = SR.NewTab;
        }

        protected override NWidget GetContentWidget()
        {
            return this.mainPanel;
        }
    }
}
