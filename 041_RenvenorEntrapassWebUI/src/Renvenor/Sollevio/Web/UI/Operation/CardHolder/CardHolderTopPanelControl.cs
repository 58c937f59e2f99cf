/*
 * Builds the widgets for one card row in the cardholder top panel. The row has a card number text
 * box stacked above an error label, and a short end-date picker without minutes or seconds. It
 * also has trace and lost/stolen check boxes, a white centred state label, and a right-to-left
 * options panel holding a clear button. Each check box and the state label is wrapped in its own
 * stack panel, whose minimum width comes from the static column widths.
 */
using Nevron.Nov;
using Nevron.Nov.Documents;
using Nevron.Nov.Graphics;
using Nevron.Nov.Input;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    public partial class CardHolder : TabViewBase
    {
        public delegate void NEventHandler<NEventArgs>(NEventArgs args);
        public partial class TopPanelControl : ControlBase
        {
            public partial class CardItemViewHolder : CardHolderViewModel.ICardItem
            {
                /// <summary>
                /// Column widths are given in pixels and converted with Px2Dip. These fields are
                /// static and writable, so changing one affects the minimum width of every row
                /// built after the change.
                /// </summary>
                public static double TraceWidth = 60.Px2Dip();
                public static double LostStolenWidth = 70.Px2Dip();
                public static double StateWidth = 80.Px2Dip();
                public static double OptionsWidth = 50.Px2Dip();

                private void InitializeCompontents(int index)
                {
                    // Keeps the row's position so the row can be matched back to its index.
                    this.RefIndex = index;

                    // The 5 left margin offsets the card number column from the row's left edge.
                    this.CardNumberTextBoxPanel = new NStackPanel { Margins = new NMargins(5, 0, 0, 0) };

                    this.CardNumberEditText = new CTextBox();
                    this.CardNumberEditText.MinWidth = CardNumberWidth;
                    // Card numbers longer than 20 characters cannot be typed.
                    this.CardNumberEditText.MaxLength = 20;
                    this.CardNumberEditText.Hint = SR.CardNumber;

                    this.cardNumberErrorMessageLabel = new CErrorMessageLabel();
                    // The top padding of 5 separates the error text from the text box above it.
                    this.cardNumberErrorMessageLabel.Padding = new NMargins(0, 5, 0, 0);

                    this.CardNumberTextBoxPanel.Add(CardNumberEditText);
                    this.CardNumberTextBoxPanel.Add(cardNumberErrorMessageLabel);

                    this.EndDateTextBox = new CDateTimeBox();
                    this.EndDateTextBox.Mode = ENDateTimeBoxMode.Short;
                    this.EndDateTextBox.MinWidth = EndDateWidth;
                    this.EndDateTextBox.HasMinutes = false;
                    this.EndDateTextBox.HasSeconds = false;
                    this.EndDateTextBox.VerticalPlacement = ENVerticalPlacement.Top;

                    // The top margin of 3 moves both check boxes slightly down.
                    this.TraceCheckBox = new NCheckBox { Margins = new NMargins(0, 3, 0, 0), };
                    this.LostStolenCheckBox = new NCheckBox { Margins = new NMargins(0, 3, 0, 0), };

                    this.StateLabel = new NLabel(SR.StateHere);
                    this.StateLabel.TextFill = new NColorFill(NColor.White);
                    this.StateLabel.TextAlignment = ENContentAlignment.MiddleCenter;

                    this.OptionsPanel = new NStackPanel();
                    // RightToLeft stacks the options from the right edge, so the clear button sits
                    // at the far right.
                    this.OptionsPanel.Direction = ENHVDirection.RightToLeft;

                    this.ClearButton = new NButton(SR.Clear);
                    this.ClearButton.HorizontalPlacement = ENHorizontalPlacement.Right;
                    this.ClearButton.VerticalPlacement = ENVerticalPlacement.Top;
                    this.OptionsPanel.Add(this.ClearButton);

                    this.TracePanel = new NStackPanel();
                    this.TracePanel.MinWidth = TraceWidth;
                    this.TracePanel.Add(this.TraceCheckBox);

                    this.LostStolenPanel = new NStackPanel();
                    this.LostStolenPanel.MinWidth = LostStolenWidth;
                    this.LostStolenPanel.Add(this.LostStolenCheckBox);

                    this.StatePanel = new NStackPanel();
                    this.StatePanel.MinWidth = StateWidth;
                    this.StatePanel.Add(this.StateLabel);
                }
            }
        }
    }
}
