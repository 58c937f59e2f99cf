/*
 * Lets the user narrow a report by one cardholder field: a combo box picks the field and a text
 * box holds the value to match, both bound two-way to the view model. The combo box is filled on
 * demand, either with card number, cardholder name and the additional-information fields, or with
 * the cardholder name alone. Each item's Tag holds a CardFieldModel property name and its UserId a
 * numeric code, so the selected item the view model receives carries both. LoadData refills with
 * the full list.
 */
using Nevron.Nov;
using Nevron.Nov.DataFormats;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.CommonControls
{
    public class FieldFilterControl : ControlBase
    {
        #region Fields
        private ReportViewModel viewModel;
        private NStackPanel contentStackPanel;
        private CComboBox fieldFilterComboBox;
        private CTextBox fieldFilterValueTextBox;
        private NLabel byFieldLabel;
        #endregion

        public FieldFilterControl(ReportViewModel viewModel)
        {
            this.viewModel = viewModel;
            InitializeControl();
            InitializeBindings();
        }

        public override NWidget GetWidget()
        {
            return contentStackPanel;
        }

        public void LoadData()
        {
            FillCardHolderFieldModelFieldsInComboBox();
        }

        private void InitializeBindings()
        {
            // Two-way: choosing a field sets SelectedCardHolderFieldFilter, and setting that
            // property in the view model moves the combo selection.
            Binding(viewModel, m => m.SelectedCardHolderFieldFilter)
                .On(fieldFilterComboBox, c => c.SelectedItem)
                .TwoWay(true);

            Binding(viewModel, m => m.SelectedCardHolderFieldFilterValue)
                .On(fieldFilterValueTextBox, t => t.Text)
                .TwoWay(true);
        }

        public void FillCardHolderFieldModelFieldsInComboBox(FieldFilterComboBoxOptions fieldFilterComboBoxOptions = FieldFilterComboBoxOptions.All)
        {
            // Removes items from earlier calls so repeated fills do not duplicate entries; which
            // items count as default is decided by CComboBox.
            fieldFilterComboBox.ClearNonDefaultItems();

            switch (fieldFilterComboBoxOptions)
            {
                case FieldFilterComboBoxOptions.All:
                    // The two fixed entries take UserId 0 and 1; additional-information fields get
                    // their numeric suffix plus one.
                    fieldFilterComboBox.Items.Add(new NComboBoxItem(SR.CardNumber) { Tag = nameof(CardFieldModel.CardNumber), UserId = "0" });
                    fieldFilterComboBox.Items.Add(new NComboBoxItem(SR.CardholderName) { Tag = nameof(CardFieldModel.UserName), UserId = "1" });

                    // Collects CardFieldModel property names that start with CardInfo, in the
                    // order reflection returns them.
                    IEnumerable<string> lst = typeof(CardFieldModel).GetProperties().Where(x => x.Name.StartsWith("CardInfo")).ToList().Select(x => x.Name);
                    // Zip pairs each additional-information label with a CardInfo property by
                    // position and stops at the shorter list, so any surplus labels or properties
                    // are dropped. The code comes from the text after the eight-character prefix:
                    // CardInfo3 gives Substring(8) = 3, so UserId 4. A suffix that is not an
                    // integer would make int.Parse throw. The paired items are then sorted by
                    // their display text, not by property order.
                    foreach (var item in viewModel.CardHolderAdditionalInformationLabels.Select(x => x.GetNameForLanguageInUse()).Zip(lst, (label, name) =>
                    {
                        return new NComboBoxItem(label) { Tag = name, UserId = (int.Parse(name.Substring(8))+1).ToString() };
                    }).OrderBy(x => x.Text))
                    {
                        fieldFilterComboBox.Items.Add(item);
                    }
                    break;
                // Only the cardholder name is offered, still with UserId 1 so it carries the same
                // code as in the full list.
                case FieldFilterComboBoxOptions.CardHolderNameOnly:
                    fieldFilterComboBox.Items.Add(new NComboBoxItem(SR.CardholderName) { Tag = nameof(CardFieldModel.UserName), UserId = "1" });
                    break;
            }
            // Resets the selection to index 0 after each refill; the two-way binding then passes
            // that item on to SelectedCardHolderFieldFilter.
            fieldFilterComboBox.SelectedIndex = 0;
        }

        private void InitializeControl()
        {
            contentStackPanel = new NStackPanel
            {
                UserClass = "StackPanelBackgroundColorWhite",
                HorizontalPlacement = ENHorizontalPlacement.Left,
            };
            contentStackPanel.AddUserClass("VerticalSpacingLarge");
            contentStackPanel.AddUserClass("StackPanelTopBottomMarginsMedium");

            fieldFilterComboBox = new CComboBox()
            {
                UserClass = "ComboBoxWidthStandard",
                Hint = SR.SelectFieldEllipsis,
            };
            fieldFilterValueTextBox = new CTextBox()
            {
                Hint = SR.Value,
                UserClass = "TextBoxWidthStandard",
                MaxLength = 50
            };

            byFieldLabel = new CH4Label(SR.ByField);
            contentStackPanel.Add(byFieldLabel);
            contentStackPanel.Add(fieldFilterComboBox);
            contentStackPanel.Add(fieldFilterValueTextBox);
        }
    }
}
