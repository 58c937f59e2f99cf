/*
 * Builds a panel with a select-all checkbox header above a vertically scrolling list holding one
 * checkbox per card type, and keeps the view model's card-type selection in step with those
 * checkboxes. The constructor builds only the empty layout; LoadData must run afterwards, since it
 * relies on the select-all checkbox and list panel created there, to fill the list from
 * viewModel.CheckedCardTypes. Toggling a checkbox writes its new state back into that same
 * dictionary and asks the view model to recheck whether Next may be enabled.
 */
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.CommonControls
{
    public class CardTypeReportControl : ControlBase
    {
        #region Fields
        private readonly ReportViewModel viewModel;
        private NStackPanel contentStackPanel;
        private NStackPanel headerStackPanel;
        private NStackPanel cardTypeCheckBoxesStackPanel;
        /// <summary>
        /// Created by LoadData, so GetTestableContainer relies on LoadData having run first.
        /// </summary>
        private List<NCheckBox> cardTypeCheckboxes;

        private CCheckbox selectAllCheckBox;
        private NScrollContent scrollContent;
        private NLabel checkBoxLabel;
        #endregion
        #region Cardtype Page

        #region Class Specific

        public CardTypeReportControl(ReportViewModel viewModel)
        {
            this.viewModel = viewModel;
            InitializeControl();
        }

        /// <summary>
        /// Called to load the data
        /// </summary>
        public void LoadData()
        {
            // Starts a fresh list; when CheckedCardTypes is null or empty no checkboxes are
            // created and the list stays empty.
            cardTypeCheckboxes = new List<NCheckBox>();
            if (viewModel.CheckedCardTypes != null && viewModel.CheckedCardTypes.Any())
            {
                foreach (var cardType in viewModel.CheckedCardTypes)
                {
                    
                    checkBoxLabel = new NLabel(cardType.Key.Description)
                    {
                        
                        TextWrapMode = ENTextWrapMode.None,
                        HorizontalPlacement = ENHorizontalPlacement.Right
                    };
                    // The starting check state is the dictionary value, and the card type key is
                    // kept in Tag so the change handler can find its dictionary entry again.
                    var cardTypeCheckbox = new NCheckBox(checkBoxLabel, cardType.Value)
                    {
                        Tag = cardType.Key
                    };
                    cardTypeCheckbox.CheckedChanged += CardTypeCheckbox_CheckedChanged;
                    cardTypeCheckboxes.Add(cardTypeCheckbox);
                    // Links each card-type checkbox to the header checkbox through its Related
                    // collection.
                    selectAllCheckBox.Related.Add(cardTypeCheckbox);
                    cardTypeCheckBoxesStackPanel.Add(cardTypeCheckbox);
                }
            }
        }

        #endregion

        #region Testable Container

        public override TestableContainer GetTestableContainer()
        {
            var testableContainer = base.GetTestableContainer();
            cardTypeCheckboxes.ForEach(testableContainer.Widgets.Add);
            return testableContainer;
        }

        #endregion

        #region Event Call Backs

        private void CardTypeCheckbox_CheckedChanged(NValueChangeEventArgs arg)
        {
            // TargetNode is the checkbox that raised the event, and its Tag holds the
            // CardTypesModel key set in LoadData.
            var cardTypeCheckbox = (NCheckBox)arg.TargetNode;
            var cardType = (CardTypesModel)cardTypeCheckbox.Tag;
            // The key came from this dictionary in LoadData, so the indexer updates an existing
            // entry rather than adding a new one.
            viewModel.CheckedCardTypes[cardType] = cardTypeCheckbox.Checked;
            viewModel.CheckReportTypeNextEnabled();
        }
        #endregion
        #endregion

        #region Control Methods

        public override NWidget GetWidget()
        {
            return contentStackPanel;
        }
        #endregion
        #region Control Assignment

        private void InitializeControl()
        {
            //Content
            contentStackPanel = new NStackPanel {UserClass = "StackPanelBackgroundColorWhite"};

            //Header
            headerStackPanel = new NStackPanel {UserClass = "ReportCardTypeHeaderMargin"};

            //ScrollContent Container
            cardTypeCheckBoxesStackPanel = new NStackPanel();
            // Sizes the checkbox list 15 units narrower than its parent's width.
            cardTypeCheckBoxesStackPanel.SetFx("PreferredWidth", "$Parent.Width - 15");
            // Horizontal scrolling is turned off and a vertical scrollbar appears only when the
            // list is taller than the space given.
            scrollContent = new CScrollContent
            {
                Content = cardTypeCheckBoxesStackPanel,
                HScrollMode = ENScrollMode.Never,
                VScrollMode = ENScrollMode.Auto,
                UserClass = "ReportCardTypeScrollContent"
            };
            scrollContent.SetFx("PreferredWidth", "$Parent.Width");
            
            selectAllCheckBox = new CCheckbox(SR.SelectAllCardTypes);
            headerStackPanel.Add(selectAllCheckBox);

            // The header is added before the scroll area, so the select-all checkbox sits above
            // the list.
            contentStackPanel.Add(headerStackPanel);
            contentStackPanel.Add(scrollContent);
        }
        #endregion

    }
}
