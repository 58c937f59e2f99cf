/*
 * Lets the user filter a report by group, using a card type combo box and a filter combo box, each
 * paired with a label and bound two-way to the view model's selection. LoadData fills both lists
 * from CardTypes and CardFilterList and stores each Id in the item's Tag. Row visibility comes
 * from the view model: the type row follows IsCardTypeReport and the filter row follows IsHattrix,
 * both through BooleanToENVisibilityConverter. InitializeComponents must run before
 * InitializeBindings, since the bindings target the pair boxes and combo boxes it creates.
 */
using Nevron.Nov;
using Nevron.Nov.DataFormats;
using Nevron.Nov.UI;
using System.Linq;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.CommonControls
{
    public class GroupFilterControl : ControlBase
    {
        #region Fields
        /// <summary>
        /// Supplies the lists, receives the selections and drives the visibility of both rows.
        /// </summary>
        private readonly ReportViewModel viewModel;
        private NStackPanel mainPanel;
        private NStackPanel contentStackPanel;
        private NPairBox cardTypePairBox;
        private NPairBox filterPairBox;
        private CComboBox cardTypeComboBox;
        private CComboBox FilterComboBox;
        private NLabel byGroupLabel;
        private NLabel typeLabel;
        private NLabel filterLabel;
        #endregion

        public GroupFilterControl(ReportViewModel viewModel)
        {
            this.viewModel = viewModel;
            InitializeComponents();
            InitializeBindings();
        }

        public void LoadData()
        {
            // The null-conditional makes a null list compare as false, so a null or empty source
            // adds nothing instead of throwing.
            if (viewModel.CardTypes?.Count() > 0)
            {
                // Items are appended to whatever the combo box already holds; nothing is cleared
                // first.
                foreach (var item in viewModel.CardTypes)
                {
                    cardTypeComboBox.Items.Add(new NComboBoxItem(item.Description) { Tag = item.Id });
                }
            }

            if (viewModel.CardFilterList?.Count() > 0)
            {
                foreach (var item in viewModel.CardFilterList)
                {
                    FilterComboBox.Items.Add(new NComboBoxItem(item.Description) { Tag = item.Id });
                }
            }

            // Selects the first entry of each list; through the two-way bindings this sets
            // SelectedCardType and SelectedFilter.
            cardTypeComboBox.SelectedIndex = 0;
            FilterComboBox.SelectedIndex = 0;
        }
        public override NWidget GetWidget()
        {
            return mainPanel;
        }
        private void InitializeBindings()
        {
            Binding(viewModel, m => m.SelectedCardType)
                .On(cardTypeComboBox, c => c.SelectedItem)
                .TwoWay(true);

            // The filter row's visibility is derived from IsHattrix through a converter built with
            // its default constructor.
            Binding(viewModel, m => m.IsHattrix)
                .On(filterPairBox, c => c.Visibility)
                .Converter(new BooleanToENVisibilityConverter(), false)
                .OneWay(true);

            Binding(viewModel, m => m.SelectedFilter)
                .On(FilterComboBox, c => c.SelectedItem)
                .TwoWay(true);

            // The type row's visibility is derived from IsCardTypeReport, using a converter
            // constructed with both arguments true, unlike the default one used for IsHattrix.
            Binding(viewModel, v => v.IsCardTypeReport)
                .On(cardTypePairBox, c => c.Visibility)
                .Converter(new BooleanToENVisibilityConverter(true, true), false)
                .OneWay(true);
        }
        private void InitializeComponents()
        {
            mainPanel = new NStackPanel()
            {
                UserClass = "VerticalSpacingLarge",
            };
            contentStackPanel = new NStackPanel()
            {
                UserClass = "StackPanelBackgroundColorWhite",
            };
            contentStackPanel.AddUserClass("VerticalSpacingSmall");
            byGroupLabel = new CH4Label(SR.ByGroup);
            typeLabel = new CH5Label(SR.Type);
            filterLabel = new CH5Label(SR.Filter);

            cardTypeComboBox = new CComboBox()
            {
                UserClass = "ComboBoxWidth",
                Hint = SR.SelectTypeEllipsis,
            };
            FilterComboBox = new CComboBox()
            {
                UserClass = "ComboBoxWidth",
                Hint = SR.SelectFilterEllipsis,
            };

            // Each NPairBox puts its label to the left of its combo box with 5 units between them,
            // so hiding the pair box through its visibility binding hides the label and the
            // control together.
            cardTypePairBox = new NPairBox()
            {
                Box1 = typeLabel,
                Box2 = cardTypeComboBox,
                BoxesRelation = ENPairBoxRelation.FirstOnLeft,
                Spacing = 5,
            };

            filterPairBox = new NPairBox()
            {
                Box1 = filterLabel,
                Box2 = FilterComboBox,
                BoxesRelation = ENPairBoxRelation.FirstOnLeft,
                Spacing = 5,
            };

            // Rows stack with type above filter; the heading label sits outside contentStackPanel,
            // above it in mainPanel.
            contentStackPanel.Add(cardTypePairBox);
            contentStackPanel.Add(filterPairBox);

            mainPanel.Add(byGroupLabel);
            mainPanel.Add(contentStackPanel);
        }

    }
}
