/*
 * Builds a two-column step for choosing a card type. The left column holds a heading, and the
 * right column holds a CardTypeReportControl that shares this step's ReportViewModel instance.
 * LoadData only forwards to that inner control.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System.Linq;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Operation.Report.CommonControls;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.CardHolder.ReportType
{
    public class CardTypeControl : ControlBase
    {
        ReportViewModel viewModel;

        NStackPanel contentStackPanel;
        NStackPanel chooseCardTypeStackPanel;

        CardTypeReportControl cardTypeReportControl;

        public CardTypeControl(ReportViewModel viewModel)
        {
            this.viewModel = viewModel;
            this.InitializeControl();
        }

        public override NWidget GetWidget()
        {
            return this.contentStackPanel;
        }

        public void LoadData()
        {
            this.cardTypeReportControl.LoadData();
        }

        void InitializeControl()
        {
            // FillMode Last gives the remaining width to the card-type control, which is the last
            // child added.
            this.contentStackPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, FillMode = ENStackFillMode.Last, UserClass="StackPanelFixedWidthForReportsContent" };
            contentStackPanel.AddUserClass("StackPanelBackgroundColorWhite");

            this.chooseCardTypeStackPanel = new NStackPanel() { UserClass = "StackPanelMarginsMedium" };
            chooseCardTypeStackPanel.Add(new global::Renvenor.Entrapass.Web.UI.Controls.CH3Label(SR.ChooseCardType));
            // The inner control is built with the same view-model instance passed to this control,
            // and LoadData below delegates to it.
            this.cardTypeReportControl = this.CreateControl(() => new CardTypeReportControl(this.viewModel));

            contentStackPanel.Add(chooseCardTypeStackPanel);
            contentStackPanel.Add(this.cardTypeReportControl);
        }
    }
}
