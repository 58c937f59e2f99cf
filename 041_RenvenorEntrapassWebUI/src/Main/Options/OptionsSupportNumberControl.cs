/*
 * Shows an options section with a support title and a clickable label whose text is the support
 * address. Clicking the label passes the same address to Process.Start. The widgets are created in
 * the constructor and the root panel is returned as the control's widget.
 */
using System.Diagnostics;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Main.Options
{
    public class OptionsSupportNumberControl : ControlBase 
    {
        private const string SupportNumberUrl = "https://support.example/Support/Contact_Technical_Support.aspx";

        public OptionsSupportNumberControl()
        {
            this.InitializeControl();
        }

        private NStackPanel optionsSupportNumberStackPanel;
        public override NWidget GetWidget()
        {
            return this.optionsSupportNumberStackPanel;
        }

        private void InitializeControl()
        {
            this.optionsSupportNumberStackPanel = new NStackPanel { UserClass = "OptionsMainContainer" };
            CH1Label CText2Label = new CH1Label(SR.SolreTraSupport);
            CText2Label.AddUserClass("Separator");

            // The button's visible text and the click target are the same constant.
            CLabelButton k_cLabelButtonPhone = new CLabelButton(SupportNumberUrl);
            k_cLabelButtonPhone.Cursor = new NCursor(ENPredefinedCursor.Hand);
            k_cLabelButtonPhone.HorizontalPlacement = ENHorizontalPlacement.Left;
            k_cLabelButtonPhone.Click += arg => {
                Process.Start(SupportNumberUrl);
            };

            // A left-to-right row, placed on the left, holds the button. That row sits inside
            // another panel under the title.
            NStackPanel layoutPanelPhone = new NStackPanel();
            layoutPanelPhone.Direction = ENHVDirection.LeftToRight;
            layoutPanelPhone.HorizontalPlacement = ENHorizontalPlacement.Left;
            layoutPanelPhone.Add(k_cLabelButtonPhone);
            
            NStackPanel layoutPanel = new NStackPanel();
            layoutPanel.Add(layoutPanelPhone);

            this.optionsSupportNumberStackPanel.Add(CText2Label);
            this.optionsSupportNumberStackPanel.Add(layoutPanel);
        }
    }
}
