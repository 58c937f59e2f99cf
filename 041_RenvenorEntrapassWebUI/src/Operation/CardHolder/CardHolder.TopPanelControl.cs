/*
 * Builds the top panel of the cardholder tab: a table with one row per card slot under a header
 * row, and a footer holding an HID button and a last-transactions button. SetupCardsListView asks
 * the view model to create the card items and reads them back as CardItemViewHolder, so the view
 * model's Cards must hold that type. SetupCardItem enables or disables each row's controls from
 * the slot's credential type, its LDAP mapping flags and the read-only state. ClearCard then
 * resets only the controls that stayed enabled. Each CardItemViewHolder records in IsAdded whether
 * its row holds any data, and HidButton_Click counts those flags to decide whether a slot is still
 * free.
 */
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
            /// <summary>
            /// Builds the card grid and attaches it to RightDockPanel. It needs viewModel to be
            /// set, because it calls CreateCardViewItems and then reads Cards at indexes 0 to
            /// CardCount - 1, casting each item to CardItemViewHolder; an item of another ICardItem
            /// type would throw InvalidCastException at that cast.
            /// </summary>
            private void SetupCardsListView()
            {
                NStackPanel nstackPanels = new NStackPanel();
                nstackPanels.Direction = ENHVDirection.LeftToRight;
                nstackPanels.HorizontalPlacement = ENHorizontalPlacement.Fit;
                nstackPanels.VerticalPlacement = ENVerticalPlacement.Top;
                // Only the left margin is set: 40 px passed through Px2Dip.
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
                // nlabel is just another reference to this, so the assignment below sets
                // this.cardNumberLabel, which the header's first entry then reads.
                CardHolder.TopPanelControl nlabel = this;
                NLabel nLabel = new NLabel(SR.CardNumber)
                {
                    Padding = NMargins.Zero,
                    Margins = NMargins.Zero,
                    TextAlignment = ENContentAlignment.BottomCenter
                };
                nlabel.cardNumberLabel = nLabel;
                // Five titled labels plus an empty string make six header entries, one for each of
                // the six cells added per row in the loop below: card number, end date, trace,
                // lost/stolen, state and an untitled options column.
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
                // Must run before the loop, which indexes into the Cards that this call fills.
                this.viewModel.CreateCardViewItems();

                for (int i = 0; i < CardHolderViewModel.CardCount; i++)
                {
                    CardHolder.TopPanelControl.CardItemViewHolder cardItem = (CardHolder.TopPanelControl.CardItemViewHolder)this.viewModel.Cards[i];
                    // Rows are striped by index parity: row 0 is DarklyGrey, row 1 DarkerGrey, row
                    // 2 DarklyGrey again, and so on.
                    NColor rowColor = i % 2 == 0 ? ThemeColors.DarklyGrey : ThemeColors.DarkerGrey;
                    CTableCell cardNumberCell = new CTableCell(cardItem.CardNumberTextBoxPanel);
                    cardNumberCell.BackgroundFill = new NColorFill(rowColor);
                    CTableCell endDateCell = new CTableCell(cardItem.EndDateTextBox);
                    endDateCell.BackgroundFill = new NColorFill(rowColor);
                    CTableCell traceCell = new CTableCell(cardItem.TracePanel);
                    traceCell.BackgroundFill = new NColorFill(rowColor);
                    CTableCell lostStolenCell = new CTableCell(cardItem.LostStolenPanel);
                    lostStolenCell.BackgroundFill = new NColorFill(rowColor);
                    CTableCell stateCell = new CTableCell(cardItem.StatePanel);
                    stateCell.BackgroundFill = new NColorFill(rowColor);
                    CTableCell optionsCell = new CTableCell(cardItem.OptionsPanel);
                    optionsCell.BackgroundFill = new NColorFill(rowColor);
                    // All six cells share the row colour, and they are added in the same order as
                    // the header titles so each cell lines up with its title.
                    GridTable.Add(cardNumberCell, endDateCell, traceCell, lostStolenCell, stateCell, optionsCell);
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
                // GridPanel runs left to right, so the table is placed first and widthPanel sits
                // beside it.
                this.RightDockPanel.Add(this.GridPanel);
                this.GridPanel.Add(this.GridTable);

                // The minimum width is the six static column widths added together plus
                // Px2Dip(74). CardNumberWidth and EndDateWidth are each Px2Dip(200), so those two
                // alone contribute Px2Dip(200) twice.
                double widthPanelMinWidth = CardHolder.TopPanelControl.CardItemViewHolder.CardNumberWidth
                    + CardHolder.TopPanelControl.CardItemViewHolder.EndDateWidth
                    + CardHolder.TopPanelControl.CardItemViewHolder.TraceWidth
                    + CardHolder.TopPanelControl.CardItemViewHolder.LostStolenWidth
                    + CardHolder.TopPanelControl.CardItemViewHolder.StateWidth
                    + CardHolder.TopPanelControl.CardItemViewHolder.OptionsWidth
                    + DipExtensions.Px2Dip(74);
                // Its MinWidth reserves the combined column width inside the left-to-right
                // GridPanel.
                NStackPanel widthPanel = new NStackPanel()
                {
                    HorizontalPlacement = ENHorizontalPlacement.Left,
                    VerticalPlacement = ENVerticalPlacement.Top,
                    Direction = ENHVDirection.TopToBottom,
                    FillMode = ENStackFillMode.Last,
                    FitMode = ENStackFitMode.Last,
                    Padding = new NMargins(0, 6),
                    MinWidth = widthPanelMinWidth,
                    Margins = new NMargins(0, 0, 0, 0)
                };
                this.GridPanel.Add(widthPanel);
                NStackPanel lastTransactionsPanel = new NStackPanel()
                {
                    HorizontalPlacement = ENHorizontalPlacement.Right,
                    VerticalPlacement = ENVerticalPlacement.Top
                };
                // The assignment inside Add stores the button in LastTransactionsButton.
                // VerifyLastTransactionButtonState changes that field, so it relies on this method
                // having run first.
                lastTransactionsPanel.Add(LastTransactionsButton = new CLabelButton(SR.LastTransactions));
                // viewModel.Model is read when the button is clicked, not during setup, so the
                // view shows whichever model is current at click time.
                LastTransactionsButton.Click += delegate
                {
                    ShowLastTransactionsForSelectedCardholder(viewModel.Model);
                };
                
                NStackPanel hidPanel = new NStackPanel()
                {
                    Direction = ENHVDirection.TopToBottom,
                    HorizontalPlacement = ENHorizontalPlacement.Left,
                    VerticalPlacement = ENVerticalPlacement.Top
                };
                this.HIDButton = new NButton(SR.HID)
                {
                    MinWidth = 80
                };

                // The click only forwards to HidButton_Click, which checks its preconditions
                // before navigating.
                this.HIDButton.Click += delegate(NEventArgs args)
                {
                    this.HidButton_Click();
                };
                hidPanel.Add(HIDButton);
                
                // The two footer cells each span three columns, covering all six: HID sits under
                // the first three columns and the right-aligned last-transactions button under the
                // last three.
                CTableSection footer = GridTable.Footer;
                CTableCell hidCell = new CTableCell(hidPanel)
                {
                    ColumnSpan = 3
                };
                CTableCell lastTransactionsCell = new CTableCell(lastTransactionsPanel)
                {
                    ColumnSpan = 3
                };
                footer.Add(hidCell, lastTransactionsCell);
            }


            /// <summary>
            /// Opens the HID view only when at least one card slot is free and the cardholder has a
            /// saved email. A slot counts as used when its IsAdded is true. For example, with
            /// CardCount at 5 and all five rows holding a number, date or ticked box, the count
            /// equals 5 and AllCardNoUsed is shown. The slot check comes first, so a cardholder
            /// with full slots and no saved email sees only that error.
            /// </summary>
            private void HidButton_Click()
            {
                if (this.viewModel.Cards.Count((CardHolderViewModel.ICardItem c) => c.IsAdded) == CardHolderViewModel.CardCount)
                {
                    ApplicationContext.Current.WindowManager.ShowError(SR.Error, SR.AllCardNoUsed);
                    return;
                }
                if (!this.viewModel.HasSavedEmail)
                {
                    ApplicationContext.Current.WindowManager.ShowError(SR.Error, SR.SavedEmailRequired);
                    return;
                }
                // PushView receives a factory, and the HID view is built from the current Model.
                this.parent.Navigation.PushView(() => new CardHolderHidView(this.viewModel.Model));
            }

            /// <summary>
            /// This method only disables or collapses the button; it never sets Enabled back to
            /// true or makes the button visible again. The first check does not return, so the
            /// HideViewLast checks still run after it.
            /// </summary>
            private void VerifyLastTransactionButtonState()
            {
                // The button is disabled while duplicating, when there is no model, or when the
                // model's Id is 0.
                if (this.viewModel.Duplicating || this.viewModel.Model == null || this.viewModel.Model.Id == 0)
                {
                    LastTransactionsButton.Enabled = false;
                }
                VisibilityRights? hideViewLast = this.viewModel.Operator.HideViewLast;
                VisibilityRights visibilityRight = VisibilityRights.ReadOnly;
                // GetValueOrDefault returns the enum's default when HideViewLast is null, and the
                // != null check stops that default from counting as a match. A null right
                // therefore matches neither branch and leaves the button as it is. ReadOnly
                // disables the button and returns early.
                if (hideViewLast.GetValueOrDefault() == visibilityRight && hideViewLast != null)
                {
                    LastTransactionsButton.Enabled = false;
                    return;
                }
                hideViewLast = this.viewModel.Operator.HideViewLast;
                visibilityRight = VisibilityRights.None;
                // None collapses the button but leaves its Enabled state as the earlier checks set
                // it.
                if (hideViewLast.GetValueOrDefault() == visibilityRight && hideViewLast != null)
                {
                    LastTransactionsButton.Visibility = ENVisibility.Collapsed;
                }
            }

            private void ShowLastTransactionsForSelectedCardholder(CardModel model)
            {
                LastTransactionsView.Show(model);
            }

            /// <summary>
            /// A positive CardId shows the label; for example, 42 gives SR.ID + ": 42". Zero or a
            /// negative value collapses the label.
            /// </summary>
            private void ShowCardID()
            {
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

            /// <summary>
            /// All flags start as enabled and not Cstid, so a RefIndex outside 0 to 4 leaves every
            /// control governed only by ReadOnly. Index n reads the credential type and LDAP flags
            /// numbered n + 1. The item must be a CardItemViewHolder; otherwise cardViewHolder is
            /// null and the first assignment below throws NullReferenceException. For indexes 0 to
            /// 4, viewModel.Model and its LdapMapping must be non-null.
            /// </summary>
            public void SetupCardItem(CardHolderViewModel.ICardItem item)
            {
                var cardViewHolder = item as CardHolder.TopPanelControl.CardItemViewHolder;
                bool isCardNumberEnabled = true;
                bool isDisplayCardNumberEnabled = true;
                bool isUsingEndDateEnabled = true;
                bool isEndDateEnabled = true;
                bool isTraceEnabled = true;
                bool isCardStateEnabled = true;
                bool isCstid = false;
                switch (item.RefIndex)
                {
                    case 0:
                        {
                            isCstid = viewModel.Model.CredentialType1 == CredentialTypes.Cstid;
                            isCardNumberEnabled = viewModel.Model.LdapMapping.IsCardNumber1Enabled;
                            isDisplayCardNumberEnabled = viewModel.Model.LdapMapping.IsDisplayCardNumber1Enabled;
                            isUsingEndDateEnabled = viewModel.Model.LdapMapping.IsUsingEndDate1Enabled;
                            isEndDateEnabled = viewModel.Model.LdapMapping.IsEndDate1Enabled;
                            isTraceEnabled = viewModel.Model.LdapMapping.IsTrace1Enabled;
                            isCardStateEnabled = viewModel.Model.LdapMapping.IsCardState1Enabled;
                            break;
                        }
                    case 1:
                        {
                            isCstid = viewModel.Model.CredentialType2 == CredentialTypes.Cstid;
                            isCardNumberEnabled = viewModel.Model.LdapMapping.IsCardNumber2Enabled;
                            isDisplayCardNumberEnabled = viewModel.Model.LdapMapping.IsDisplayCardNumber2Enabled;
                            isUsingEndDateEnabled = viewModel.Model.LdapMapping.IsUsingEndDate2Enabled;
                            isEndDateEnabled = viewModel.Model.LdapMapping.IsEndDate2Enabled;
                            isTraceEnabled = viewModel.Model.LdapMapping.IsTrace2Enabled;
                            isCardStateEnabled = viewModel.Model.LdapMapping.IsCardState2Enabled;
                            break;
                        }
                    case 2:
                        {
                            isCstid = viewModel.Model.CredentialType3 == CredentialTypes.Cstid;
                            isCardNumberEnabled = viewModel.Model.LdapMapping.IsCardNumber3Enabled;
                            isDisplayCardNumberEnabled = viewModel.Model.LdapMapping.IsDisplayCardNumber3Enabled;
                            isUsingEndDateEnabled = viewModel.Model.LdapMapping.IsUsingEndDate3Enabled;
                            isEndDateEnabled = viewModel.Model.LdapMapping.IsEndDate3Enabled;
                            isTraceEnabled = viewModel.Model.LdapMapping.IsTrace3Enabled;
                            isCardStateEnabled = viewModel.Model.LdapMapping.IsCardState3Enabled;
                            break;
                        }
                    case 3:
                        {
                            isCstid = viewModel.Model.CredentialType4 == CredentialTypes.Cstid;
                            isCardNumberEnabled = viewModel.Model.LdapMapping.IsCardNumber4Enabled;
                            isDisplayCardNumberEnabled = viewModel.Model.LdapMapping.IsDisplayCardNumber4Enabled;
                            isUsingEndDateEnabled = viewModel.Model.LdapMapping.IsUsingEndDate4Enabled;
                            isEndDateEnabled = viewModel.Model.LdapMapping.IsEndDate4Enabled;
                            isTraceEnabled = viewModel.Model.LdapMapping.IsTrace4Enabled;
                            isCardStateEnabled = viewModel.Model.LdapMapping.IsCardState4Enabled;
                            break;
                        }
                    case 4:
                        {
                            isCstid = viewModel.Model.CredentialType5 == CredentialTypes.Cstid;
                            isCardNumberEnabled = viewModel.Model.LdapMapping.IsCardNumber5Enabled;
                            isDisplayCardNumberEnabled = viewModel.Model.LdapMapping.IsDisplayCardNumber5Enabled;
                            isUsingEndDateEnabled = viewModel.Model.LdapMapping.IsUsingEndDate5Enabled;
                            isEndDateEnabled = viewModel.Model.LdapMapping.IsEndDate5Enabled;
                            isTraceEnabled = viewModel.Model.LdapMapping.IsTrace5Enabled;
                            isCardStateEnabled = viewModel.Model.LdapMapping.IsCardState5Enabled;
                            break;
                        }
                }
                // canClear is true only when all six LDAP flags are true, so a single locked field
                // disables Clear for the whole row.
                bool canClear = ((isCardNumberEnabled && isDisplayCardNumberEnabled) && isUsingEndDateEnabled && isEndDateEnabled && isTraceEnabled) && isCardStateEnabled;
                // The state label ignores the LDAP flags and depends only on the slot not being
                // Cstid and the view not being read-only.
                cardViewHolder.StateLabel.Enabled = !isCstid && !viewModel.ReadOnly;
                // Each control follows the same rule: it is enabled only when its flags allow it,
                // the slot is not Cstid, and the view is not read-only. For example, a Cstid slot
                // disables every control in the row whatever the flags say.
                cardViewHolder.ClearButton.Enabled = (!canClear || isCstid ? false : !viewModel.ReadOnly);
                cardViewHolder.CardNumberEditText.Enabled = (!isCardNumberEnabled || isCstid ? false : !viewModel.ReadOnly);
                // The end date needs both the IsUsingEndDate and the IsEndDate flags.
                cardViewHolder.EndDateTextBox.Enabled = (!isEndDateEnabled || !isUsingEndDateEnabled || isCstid ? false : !viewModel.ReadOnly);
                cardViewHolder.TraceCheckBox.Enabled = (!isTraceEnabled || isCstid ? false : !viewModel.ReadOnly);
                // The lost/stolen box is governed by the card-state flag, not by a flag of its
                // own.
                cardViewHolder.LostStolenCheckBox.Enabled = (!isCardStateEnabled || isCstid ? false : !viewModel.ReadOnly);
            }

            /// <summary>
            /// Reads the row through parent.viewModel and resets only the controls that are
            /// enabled, so fields locked by SetupCardItem (LDAP, Cstid or read-only) keep their
            /// values, and StateLabel is not touched. Each reset fires that control's change
            /// handler, which runs CheckIsAdded, so IsAdded becomes false once all four inputs end
            /// up empty.
            /// </summary>
            public void ClearCard(int cardNumberIndex)
            {
                var cardViewHolder = parent.viewModel.Cards[cardNumberIndex] as CardHolder.TopPanelControl.CardItemViewHolder;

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

            /// <summary>
            /// mainPanel is the root widget handed out for this control.
            /// </summary>
            public override NWidget GetWidget()
            {
                return this.mainPanel;
            }

            public partial class CardItemViewHolder : CardHolderViewModel.ICardItem
            {
                public CErrorMessageLabel cardNumberErrorMessageLabel;

                /// <summary>
                /// These static widths feed the minimum-width sum in SetupCardsListView.
                /// </summary>
                public static double CardNumberWidth => DipExtensions.Px2Dip(200);

                public static double EndDateWidth => DipExtensions.Px2Dip(200);

                /// <summary>
                /// InitializeCompontents has to create the controls before InitializeIsAdded
                /// subscribes to their events. IsAdded keeps its default of false until a change
                /// event fires.
                /// </summary>
                public CardItemViewHolder(int index)
                {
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

                /// <summary>
                /// Only CheckIsAdded sets this value.
                /// </summary>
                public bool IsAdded { get; private set; }

                public EventHandler ItemClearClick { get; set; }

                void InitializeIsAdded()
                {
                    // All four inputs are wired to the same recomputation, so a change to any one
                    // of them refreshes IsAdded.
                    this.CardNumberEditText.TextChanged += this.CardNumberEditText_TextChanged;
                    this.EndDateTextBox.SelectedDateChanged += this.EndDateTextBox_SelectedDateChanged;
                    this.TraceCheckBox.CheckedChanged += this.TraceCheckBox_CheckedChanged;
                    this.LostStolenCheckBox.CheckedChanged += LostStolenCheckBox_CheckedChanged;
                }

                /// <summary>
                /// A row counts as added when any one of four things holds: the card number is
                /// non-empty, a date is selected, trace is ticked, or lost/stolen is ticked. For
                /// example, an empty number with no date and only trace ticked gives true. A number
                /// made only of spaces also counts, because the test is IsNullOrEmpty.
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

                /// <summary>
                /// Each handler ignores its arguments and recomputes IsAdded from all four
                /// controls.
                /// </summary>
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
