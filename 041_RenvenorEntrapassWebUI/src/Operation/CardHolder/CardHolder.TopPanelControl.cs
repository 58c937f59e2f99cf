using System;
using System.Linq;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.HID;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;
using System.Collections.Generic;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    public partial class CardHolder : TabViewBase
    {
        public partial class TopPanelControl : ControlBase
        {
            private void SetupCardsListView()
            {
                NStackPanel nstackPanels = new NStackPanel();
                nstackPanels.Direction = ENHVDirection.LeftToRight;
                nstackPanels.HorizontalPlacement = ENHorizontalPlacement.Fit;
                nstackPanels.VerticalPlacement = ENVerticalPlacement.Top;
                nstackPanels.Margins = new NMargins(DipExtensions.Px2Dip(40), 0, 0, 0);
                this.GridPanel = nstackPanels;
                CTableForm cTableForm = new CTableForm()
                {
                    UserClass = "CardHolder-HeaderRightPanelTable",
                    Padding = new NMargins(0, 0, 0, 0),
                    Margins = new NMargins(0, 0, 0, -3.5)
                };
                this.GridTable = cTableForm;
                this.GridTable.Body.Padding = NMargins.Zero;
                this.GridTable.Body.Margins = NMargins.Zero;
                CardHolder.TopPanelControl nlabel = this;
                NLabel nLabel = new NLabel(SR.CardNumber)
                {
                    Padding = NMargins.Zero,
                    Margins = NMargins.Zero,
                    TextAlignment = ENContentAlignment.BottomCenter
                };
                nlabel.cardNumberLabel = nLabel;
                // The trailing empty header sits over the options column so the header keeps the
                // same six columns as each card row.
                GridTable.Header.Add(cardNumberLabel, new NLabel(SR.EndDateAndExpHour)
                {
                    Padding = NMargins.Zero,
                    Margins = NMargins.Zero,
                    TextAlignment = ENContentAlignment.BottomCenter
                }, new NLabel(SR.Trace)
                {
                    Padding = NMargins.Zero,
                    Margins = NMargins.Zero,
                    TextAlignment = ENContentAlignment.BottomCenter
                }, new NLabel(SR.LostStolen)
                {
                    Padding = NMargins.Zero,
                    Margins = NMargins.Zero,
                    TextAlignment = ENContentAlignment.BottomCenter
                }, new NLabel(SR.State)
                {
                    Padding = NMargins.Zero,
                    Margins = NMargins.Zero,
                    TextAlignment = ENContentAlignment.BottomCenter
                }, string.Empty);
                // The card view items must exist before the loop, which indexes Cards from 0 to 4
                // and casts each entry to CardItemViewHolder.
                this.viewModel.CreateCardViewItems();

                // The table always has exactly five card rows; Cards must hold at least five items
                // of type CardItemViewHolder or the indexing or cast fails.
                for (int i = 0; i < 5; i++)
                {
                    CardHolder.TopPanelControl.CardItemViewHolder item3 = (CardHolder.TopPanelControl.CardItemViewHolder)this.viewModel.Cards[i];
                    // Rows alternate between two greys, with even rows using DarklyGrey, to stripe
                    // the table.
                    NColor darklyGrey = i % 2 == 0 ? ThemeColors.DarklyGrey : ThemeColors.DarkerGrey;
                    CTableCell cTableCell6 = new CTableCell(item3.CardNumberTextBoxPanel);
                    cTableCell6.BackgroundFill = new NColorFill(darklyGrey);
                    CTableCell cTableCell7 = new CTableCell(item3.EndDateTextBox);
                    cTableCell7.BackgroundFill = new NColorFill(darklyGrey);
                    CardHolder.TopPanelControl.CardItemViewHolder cardItemViewHolder3 = (CardHolder.TopPanelControl.CardItemViewHolder)this.viewModel.Cards[i];
                    CTableCell cTableCell8 = new CTableCell(cardItemViewHolder3.TracePanel);
                    cTableCell8.BackgroundFill = new NColorFill(darklyGrey);
                    CardHolder.TopPanelControl.CardItemViewHolder item4 = (CardHolder.TopPanelControl.CardItemViewHolder)this.viewModel.Cards[i];
                    CTableCell cTableCell9 = new CTableCell(item4.LostStolenPanel);
                    cTableCell9.BackgroundFill = new NColorFill(darklyGrey);
                    CardHolder.TopPanelControl.CardItemViewHolder cardItemViewHolder4 = (CardHolder.TopPanelControl.CardItemViewHolder)this.viewModel.Cards[i];
                    CTableCell cTableCell10 = new CTableCell(cardItemViewHolder4.StatePanel);
                    cTableCell10.BackgroundFill = new NColorFill(darklyGrey);
                    CardHolder.TopPanelControl.CardItemViewHolder cardItemViewHolder5 = (CardHolder.TopPanelControl.CardItemViewHolder)this.viewModel.Cards[i];
                    CTableCell cTableCell11 = new CTableCell(cardItemViewHolder5.OptionsPanel);
                    cTableCell11.BackgroundFill = new NColorFill(darklyGrey);
                    // The six cells here must stay in the same order as the six header labels
                    // above.
                    GridTable.Add(cTableCell6, cTableCell7, cTableCell8, cTableCell9, cTableCell10, cTableCell11);
                }
                NStackPanel nstackPanels1 = new NStackPanel()
                {
                    UserClass = "Dark",
                    HorizontalPlacement = ENHorizontalPlacement.Left,
                    VerticalPlacement = ENVerticalPlacement.Top,
                    Direction = ENHVDirection.TopToBottom,
                    HorizontalSpacing = 10,
                    MinHeight = this.cardsLabelHeight,
                    MaxHeight = this.cardsLabelHeight,
                    Padding = new NMargins(12, 0, 0, 5)
                };
                // The grid panel is docked before the table is added to it, so the table is its
                // first child and the width panel stacks to its right.
                this.RightDockPanel.Add(this.GridPanel);
                this.GridPanel.Add(this.GridTable);

                // The minimum width of the panel under the table is the sum of all six column
                // widths plus 74 px converted to device-independent pixels; with the number and
                // end-date columns at 200 px each, those two alone give 400 px.
                double mainlabelwidth2 = CardHolder.TopPanelControl.CardItemViewHolder.CardNumberWidth
                    + CardHolder.TopPanelControl.CardItemViewHolder.EndDateWidth
                    + CardHolder.TopPanelControl.CardItemViewHolder.TraceWidth
                    + CardHolder.TopPanelControl.CardItemViewHolder.LostStolenWidth
                    + CardHolder.TopPanelControl.CardItemViewHolder.StateWidth
                    + CardHolder.TopPanelControl.CardItemViewHolder.OptionsWidth
                    + DipExtensions.Px2Dip(74);
                NStackPanel nStackPanel1 = new NStackPanel()
                {
                    HorizontalPlacement = ENHorizontalPlacement.Left,
                    VerticalPlacement = ENVerticalPlacement.Top,
                    Direction = ENHVDirection.TopToBottom,
                    FillMode = ENStackFillMode.Last,
                    FitMode = ENStackFitMode.Last,
                    Padding = new NMargins(0, 6),
                    MinWidth = mainlabelwidth2,
                    Margins = new NMargins(0, 0, 0, 0)
                };
                NStackPanel nStackPanels2 = nStackPanel1;
                this.GridPanel.Add(nStackPanels2);
                NStackPanel nstackPanels3 = new NStackPanel()
                {
                    HorizontalPlacement = ENHorizontalPlacement.Right,
                    VerticalPlacement = ENVerticalPlacement.Top
                };
                nstackPanels3.Add(LastTransactionsButton = new CLabelButton(SR.LastTransactions));
                LastTransactionsButton.Click += delegate
                {
                    ShowLastTransactionsForSelectedCardholder(viewModel.Model);
                };
                
                NStackPanel nStackPanel2 = new NStackPanel()
                {
                    Direction = ENHVDirection.TopToBottom,
                    HorizontalPlacement = ENHorizontalPlacement.Left,
                    VerticalPlacement = ENVerticalPlacement.Top
                };
                NStackPanel nstackPanels4 = nStackPanel2;
                NButton nButton = new NButton(SR.HID)
                {
                    MinWidth = 80
                };
                this.HIDButton = nButton;

                this.HIDButton.Click += delegate(NEventArgs args)
                {
                    this.HidButton_Click();
                };
                nstackPanels4.Add(HIDButton);
                
                CTableSection footer = GridTable.Footer;
                // The HID and Last Transactions button cells each span three columns, so together
                // they fill the six-column footer.
                CTableCell cTableCell12 = new CTableCell(nstackPanels4)
                {
                    ColumnSpan = 3
                };
                CTableCell cTableCell13 = new CTableCell(nstackPanels3)
                {
                    ColumnSpan = 3
                };
                footer.Add(cTableCell12, cTableCell13);
            }


            private void HidButton_Click()
            {
                // Five added cards means every slot is taken, so there is no free slot left for an
                // HID mobile credential.
                if (this.viewModel.Cards.Count((CardHolderViewModel.ICardItem c) => c.IsAdded) == 5)
                {
                    ApplicationContext.Current.WindowManager.ShowError(SR.Error, SR.AllCardNoUsed);
                    return;
                }
                // The HID view is opened only once the cardholder has a saved email; both checks
                // return early with an error instead of navigating.
                if (!this.viewModel.HasSavedEmail)
                {
                    ApplicationContext.Current.WindowManager.ShowError(SR.Error, SR.SavedEmailRequired);
                    return;
                }
                this.parent.Navigation.PushView(() => new CardHolderHidView(this.viewModel.Model));
            }

            private void VerifyLastTransactionButtonState()
            {
                // No transactions can exist for a cardholder being duplicated or not yet saved (no
                // model or Id 0), so the button is disabled; the method continues so the operator
                // rights below can still collapse it.
                if (this.viewModel.Duplicating || this.viewModel.Model == null || this.viewModel.Model.Id == 0)
                {
                    LastTransactionsButton.Enabled = false;
                }
                VisibilityRights? hideViewLast = this.viewModel.Operator.HideViewLast;
                VisibilityRights visibilityRight = VisibilityRights.ReadOnly;
                // A ReadOnly HideViewLast right disables the button and returns, leaving it
                // visible; only a right of None collapses it entirely. A null right changes
                // nothing.
                if (hideViewLast.GetValueOrDefault() == visibilityRight && hideViewLast != null)
                {
                    LastTransactionsButton.Enabled = false;
                    return;
                }
                hideViewLast = this.viewModel.Operator.HideViewLast;
                visibilityRight = VisibilityRights.None;
                if (hideViewLast.GetValueOrDefault() == visibilityRight && hideViewLast != null)
                {
                    LastTransactionsButton.Visibility = ENVisibility.Collapsed;
                }
            }

            private void ShowLastTransactionsForSelectedCardholder(CardModel model)
            {
                LastTransactionsView.Show(model);
            }

            private void ShowCardID()
            {
                // A card ID of zero or less is treated as none, and the label is collapsed instead
                // of showing an empty ID.
                if (viewModel.CardId > 0)
                {
                    CardIdLabel.Visibility = ENVisibility.Visible;
                    CardIdLabel.Text = SR.ID + ": " + viewModel.CardId;
                }
                else
                {
                    CardIdLabel.Visibility = ENVisibility.Collapsed;
                }
            }

            public void SetupCardItem(CardHolderViewModel.ICardItem item)
            {
                var cardViewHolder = item as CardHolder.TopPanelControl.CardItemViewHolder;
                bool flag = true;
                bool flag1 = true;
                bool flag2 = true;
                bool flag3 = true;
                bool flag4 = true;
                bool flag5 = true;
                // All mapping flags start as true and the Cstid flag as false, so a RefIndex
                // outside 0 to 4 leaves the controls governed only by read-only mode.
                bool flag6 = false;
                // RefIndex picks which numbered set of model properties (1 to 5) governs this card
                // slot; index 0 maps to the properties ending in 1.
                switch (item.RefIndex)
                {
                    case 0:
                        {
                            flag6 = viewModel.Model.CredentialType1 == CredentialTypes.Cstid;
                            flag = viewModel.Model.LdapMapping.IsCardNumber1Enabled;
                            flag1 = viewModel.Model.LdapMapping.IsDisplayCardNumber1Enabled;
                            flag2 = viewModel.Model.LdapMapping.IsUsingEndDate1Enabled;
                            flag3 = viewModel.Model.LdapMapping.IsEndDate1Enabled;
                            flag4 = viewModel.Model.LdapMapping.IsTrace1Enabled;
                            flag5 = viewModel.Model.LdapMapping.IsCardState1Enabled;
                            break;
                        }
                    case 1:
                        {
                            flag6 = viewModel.Model.CredentialType2 == CredentialTypes.Cstid;
                            flag = viewModel.Model.LdapMapping.IsCardNumber2Enabled;
                            flag1 = viewModel.Model.LdapMapping.IsDisplayCardNumber2Enabled;
                            flag2 = viewModel.Model.LdapMapping.IsUsingEndDate2Enabled;
                            flag3 = viewModel.Model.LdapMapping.IsEndDate2Enabled;
                            flag4 = viewModel.Model.LdapMapping.IsTrace2Enabled;
                            flag5 = viewModel.Model.LdapMapping.IsCardState2Enabled;
                            break;
                        }
                    case 2:
                        {
                            flag6 = viewModel.Model.CredentialType3 == CredentialTypes.Cstid;
                            flag = viewModel.Model.LdapMapping.IsCardNumber3Enabled;
                            flag1 = viewModel.Model.LdapMapping.IsDisplayCardNumber3Enabled;
                            flag2 = viewModel.Model.LdapMapping.IsUsingEndDate3Enabled;
                            flag3 = viewModel.Model.LdapMapping.IsEndDate3Enabled;
                            flag4 = viewModel.Model.LdapMapping.IsTrace3Enabled;
                            flag5 = viewModel.Model.LdapMapping.IsCardState3Enabled;
                            break;
                        }
                    case 3:
                        {
                            flag6 = viewModel.Model.CredentialType4 == CredentialTypes.Cstid;
                            flag = viewModel.Model.LdapMapping.IsCardNumber4Enabled;
                            flag1 = viewModel.Model.LdapMapping.IsDisplayCardNumber4Enabled;
                            flag2 = viewModel.Model.LdapMapping.IsUsingEndDate4Enabled;
                            flag3 = viewModel.Model.LdapMapping.IsEndDate4Enabled;
                            flag4 = viewModel.Model.LdapMapping.IsTrace4Enabled;
                            flag5 = viewModel.Model.LdapMapping.IsCardState4Enabled;
                            break;
                        }
                    case 4:
                        {
                            flag6 = viewModel.Model.CredentialType5 == CredentialTypes.Cstid;
                            flag = viewModel.Model.LdapMapping.IsCardNumber5Enabled;
                            flag1 = viewModel.Model.LdapMapping.IsDisplayCardNumber5Enabled;
                            flag2 = viewModel.Model.LdapMapping.IsUsingEndDate5Enabled;
                            flag3 = viewModel.Model.LdapMapping.IsEndDate5Enabled;
                            flag4 = viewModel.Model.LdapMapping.IsTrace5Enabled;
                            flag5 = viewModel.Model.LdapMapping.IsCardState5Enabled;
                            break;
                        }
                }
                // Clear is allowed only when every mapped field of this card slot is enabled; if
                // the directory mapping locks any one of number, display number, end-date use, end
                // date, trace or state, the whole slot cannot be cleared.
                bool flag7 = ((flag && flag1) && flag2 && flag3 && flag4) && flag5;
                // A card whose credential type is Cstid is never editable here: every control
                // below is disabled for it, and read-only mode disables them all as well.
                cardViewHolder.StateLabel.Enabled = !flag6 && !viewModel.ReadOnly;
                cardViewHolder.ClearButton.Enabled = (!flag7 || flag6 ? false : !viewModel.ReadOnly);
                cardViewHolder.CardNumberEditText.Enabled = (!flag || flag6 ? false : !viewModel.ReadOnly);
                // The end date needs both the "using end date" and the "end date" mappings; either
                // one being off keeps the box disabled.
                cardViewHolder.EndDateTextBox.Enabled = (!flag3 || !flag2 || flag6 ? false : !viewModel.ReadOnly);
                cardViewHolder.TraceCheckBox.Enabled = (!flag4 || flag6 ? false : !viewModel.ReadOnly);
                cardViewHolder.LostStolenCheckBox.Enabled = (!flag5 || flag6 ? false : !viewModel.ReadOnly);
            }

            public void ClearCard(int cardNumberIndex)
            {
                // The index is taken against the parent's view model cards, so it must be in the
                // same 0 to 4 range used to build the table.
                var cardViewHolder = parent.viewModel.Cards[cardNumberIndex] as CardHolder.TopPanelControl.CardItemViewHolder;

                // Only enabled fields are reset, so values locked by directory mapping, Cstid
                // credentials or read-only mode survive a clear.
                if (cardViewHolder.CardNumberEditText.Enabled)
                {
                    cardViewHolder.CardNumberEditText.Text = string.Empty;
                }

                if (cardViewHolder.EndDateTextBox.Enabled)
                {
                    cardViewHolder.EndDateTextBox.SelectedDate = null;
                }

                if (cardViewHolder.TraceCheckBox.Enabled)
                {
                    cardViewHolder.TraceCheckBox.Checked = false;
                }
                if (cardViewHolder.LostStolenCheckBox.Enabled)
                {
                    cardViewHolder.LostStolenCheckBox.Checked = false;
                }
            }

            public override NWidget GetWidget()
            {
                return this.mainPanel;
            }

            public partial class CardItemViewHolder : CardHolderViewModel.ICardItem
            {
                public CErrorMessageLabel cardNumberErrorMessageLabel;

                public static double CardNumberWidth => DipExtensions.Px2Dip(200);

                public static double EndDateWidth => DipExtensions.Px2Dip(200);

                public CardItemViewHolder(int index)
                {
                    // Components must be created before the change handlers are attached, because
                    // InitializeIsAdded subscribes to events on those controls.
                    this.InitializeCompontents(index);
                    this.InitializeIsAdded();
                }

                public NStackPanel RootPanel { get; set; }

                public int RefIndex { get; set; }

                public NStackPanel CardNumberTextBoxPanel { get; set; }

                public CTextBox CardNumberEditText { get; set; }

                public CDateTimeBox EndDateTextBox { get; set; }

                public NStackPanel TracePanel { get; set; }

                public NCheckBox TraceCheckBox { get; set; }

                public NStackPanel LostStolenPanel { get; set; }

                public NCheckBox LostStolenCheckBox { get; set; }

                public NStackPanel StatePanel { get; set; }

                public NLabel StateLabel { get; set; }

                public NStackPanel OptionsPanel { get; set; }

                public NButton ClearButton { get; set; }

                public bool IsAdded { get; private set; }

                public EventHandler ItemClearClick { get; set; }

                void InitializeIsAdded()
                {
                    // Each of the four inputs recomputes IsAdded on change, so it always reflects
                    // the current contents without an explicit refresh.
                    this.CardNumberEditText.TextChanged += this.CardNumberEditText_TextChanged;
                    this.EndDateTextBox.SelectedDateChanged += this.EndDateTextBox_SelectedDateChanged;
                    this.TraceCheckBox.CheckedChanged += this.TraceCheckBox_CheckedChanged;
                    this.LostStolenCheckBox.CheckedChanged += LostStolenCheckBox_CheckedChanged;
                }

                /// <summary>
                /// A slot counts as added as soon as any one of its four inputs holds a value; it
                /// is empty only when the number text is null or empty, no end date is chosen and
                /// both check boxes are clear. For example, a slot with just Trace checked is
                /// added.
                /// </summary>
                void CheckIsAdded()
                {
                    if (string.IsNullOrEmpty(this.CardNumberEditText.Text))
                    {
                        if (!this.EndDateTextBox.SelectedDate.HasValue && !this.TraceCheckBox.Checked && !this.LostStolenCheckBox.Checked)
                        {
                            this.IsAdded = false;
                            return;
                        }
                    }
                    this.IsAdded = true;
                }

                void LostStolenCheckBox_CheckedChanged(NValueChangeEventArgs arg)
                {
                    CheckIsAdded();
                }

                void TraceCheckBox_CheckedChanged(NValueChangeEventArgs arg)
                {
                    CheckIsAdded();
                }


                void EndDateTextBox_SelectedDateChanged(NValueChangeEventArgs arg)
                {
                    CheckIsAdded();
                }

                void CardNumberEditText_TextChanged(NValueChangeEventArgs arg)
                {
                    CheckIsAdded();
                }
            }
        }
    }
}
