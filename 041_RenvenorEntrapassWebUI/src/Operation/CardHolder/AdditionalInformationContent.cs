/*
 * Builds the cardholder "Additional Information" panel: a header above two side-by-side columns of
 * card-information fields, one column for the first half of the view model's label list and one
 * for the rest. InitializeComponents lays out the nested stack panels, then walks the label list
 * in slot pairs, turning each entry into a caption with a hover pencil icon, an input widget and
 * an error label. Whether each input is enabled comes from the view model's LDAP mapping object
 * via reflection. Each caption and input is recorded in lists keyed by card-info id, and each
 * error label in an array indexed by slot position, so other members of the class can find them
 * later.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Resources;
using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    public partial class CardHolder
    {
        public partial class AdditionalInformationContent : ControlBase
        {
            /// <summary>
            /// Creates the lists, the layout tree and one widget group per card-information slot.
            /// It reads viewModel, additionalInfoMax, TextBoxMaxLength, ContentTableLeft,
            /// ContentTableRight and ErrorMessageLabelArray, so these must be set before it runs.
            /// </summary>
            private void InitializeComponents()
            {
                // Both lists start empty here and are rebuilt and re-sorted below, so any earlier
                // contents are discarded.
                this.CardInfoLabel = new List<CardholderAdditionalInformationContainerModel>();
                this.CardInfoContent = new List<CardholderAdditionalInformationContainerModel>();

                // With FillMode Last, the content panel added after the header takes all leftover
                // height, and the header keeps its own size.
                this.MainPanel = new NStackPanel
                {
                    Direction = ENHVDirection.TopToBottom,
                    HorizontalPlacement = ENHorizontalPlacement.Stretch,
                    VerticalPlacement = ENVerticalPlacement.Stretch,
                    FillMode = ENStackFillMode.Last
                };

                this.MainPanel.Add(this.ContentHeader = new ContentHeaderControl(SR.AdditionalInformation));

                // Horizontal row holding the two columns, with 60 units between them. FillMode
                // First gives spare width to the first column.
                this.ContentPanel = new NStackPanel
                {
                    Direction = ENHVDirection.LeftToRight,
                    HorizontalPlacement = ENHorizontalPlacement.Stretch,
                    VerticalPlacement = ENVerticalPlacement.Stretch,
                    FillMode = ENStackFillMode.First,
                    HorizontalSpacing = 60
                };

                this.MainPanel.Add(this.ContentPanel);

                this.FirstColumn = new NStackPanel
                {
                    Direction = ENHVDirection.TopToBottom,
                    HorizontalPlacement = ENHorizontalPlacement.Stretch,
                    VerticalPlacement = ENVerticalPlacement.Top,
                    FillMode = ENStackFillMode.Middle
                };
                this.ContentPanel.Add(this.FirstColumn);

                this.SecondColumn = new NStackPanel
                {
                    Direction = ENHVDirection.TopToBottom,
                    HorizontalPlacement = ENHorizontalPlacement.Stretch,
                    VerticalPlacement = ENVerticalPlacement.Top,
                    FillMode = ENStackFillMode.Middle
                };
                this.ContentPanel.Add(this.SecondColumn);

                // These calls run before the loop, and the loop adds into ContentTableLeft and
                // ContentTableRight, which must exist by the time it starts.
                this.InitializeFirstColumn();
                this.InitializeSecondColumn();

                // Read once and reused for every slot's reflection lookup below.
                Type cardInfoMappingType = this.viewModel.Model.LdapMapping.GetType();

                // Each pass fills one left slot and one right slot. With additionalInfoMax = 5,
                // pass i = 1 handles list index 0 (caption "1") on the left and index 5 (caption
                // "6") on the right. Entries past index 2 × additionalInfoMax - 1 never get a
                // widget.
                for (int i = 1; i <= this.additionalInfoMax; i++)
                {
                    #region Left
                    // Handlers below capture leftIndex and not i. The for-loop variable i is one
                    // variable shared by every pass, so a handler that captured it would see its
                    // final value; leftIndex is a new variable on each pass.
                    int leftIndex = i - 1;
                    // Skips the slot when the list is shorter, so a short list leaves gaps and
                    // does not throw.
                    if (this.viewModel.CardInfoLabelList.Count > leftIndex)
                    {
                        var cardInfoLabel = this.viewModel.CardInfoLabelList[i - 1];

                        var iconLeft = new NImageBox(CResources.Image_Various_pencil_normal_small_png)
                        {
                            PreferredSize = new NSize(15, 15)
                        };

                        // The caption number comes from the slot position i, not from CardInfoId.
                        var leftLabel = new CLabel(string.Format(SR.CardInformationNumber, i.ToStringInvariant()))
                        {
                            HorizontalPlacement = ENHorizontalPlacement.Stretch,
                            TextAlignment = ENContentAlignment.MiddleLeft,
                            TextWrapMode = ENTextWrapMode.TrimLetter,
                            UserClass = "AdditionnalInfoTextBold"
                        };

                        NWidget leftContent = null;

                        // Needs a public bool property named IsCardInfo<id>Enabled on the mapping
                        // object's runtime type. For id "3" it looks up IsCardInfo3Enabled. If no
                        // such property exists, GetProperty returns null and the GetValue call
                        // throws.
                        var isInfoEnabled = (bool)cardInfoMappingType.GetProperty($"IsCardInfo{cardInfoLabel.CardInfoId}Enabled").GetValue(this.viewModel.Model.LdapMapping, null);

                        // Date and Choice entries get an auto-complete combo box. Every other type
                        // gets a plain text box. Both are fixed at 390 wide.
                        if (cardInfoLabel.CardInfoType == CardInfoTypes.Date || cardInfoLabel.CardInfoType == CardInfoTypes.Choice)
                        {
                            leftContent = new CAutoCompleteComboBox
                            {
                                VerticalPlacement = ENVerticalPlacement.Center,
                                HorizontalPlacement = ENHorizontalPlacement.Left,
                                MaxWidth = 390,
                                MinWidth = 390,
                                Required = cardInfoLabel.Mandatory ?? false,
                                Enabled = isInfoEnabled && !viewModel.ReadOnly,
                                MaxLength = TextBoxMaxLength
                            };

                            ((CAutoCompleteComboBox)leftContent).InitAutoComplete(this.viewModel.AllCardInfoList.Where(c => c.CardInfoId == i.ToStringInvariant()).Select(item => item.CardInfo).ToArray());
                        }
                        else
                        {
                            leftContent = new CTextBox
                            {
                                MaxLength = TextBoxMaxLength,
                                VerticalPlacement = ENVerticalPlacement.Center,
                                HorizontalPlacement = ENHorizontalPlacement.Left,
                                MaxWidth = 390,
                                MinWidth = 390,
                                Required = cardInfoLabel.Mandatory ?? false,
                                Enabled = isInfoEnabled && !viewModel.ReadOnly
                            };
                        }

                        // The caption sits beside the pencil icon. FillMode First lets the caption
                        // stretch and keeps the icon at its 15×15 size.
                        var labelAndIconPairbox = new NPairBox(leftLabel, iconLeft, true)
                        {
                            HorizontalPlacement = ENHorizontalPlacement.Stretch,
                            Spacing = 5,
                            FillMode = ENStackFillMode.First
                        };
                        // Releasing the mouse over Box1 opens the popup for this slot.
                        labelAndIconPairbox.Box1.MouseUp += (arg) => OpenPopupWindow(leftIndex);

                        // A double click opens the popup directly. A right click opens a one-item
                        // context menu that leads to the same popup.
                        leftLabel.MouseDown += (arg) =>
                        {
                            if (arg.Clicks == 2) OpenPopupWindow(leftIndex);

                            if (arg.Button == ENMouseButtons.Right)
                            {
                                var itemNl = new ContextMenuItemModel(SR.EditLabel) { Icon = CImageBoxVariable.CreateImageBox(ImageType.PencilImage) };
                                var cmsLabel = new ContextMenuControl(new List<ContextMenuItemModel>() { itemNl }, false, true);
                                cmsLabel.ShowContextMenuOnRightClick(arg);
                                // The menu is shown before its Click handler is attached, and a
                                // new menu and handler are created on each right click.
                                cmsLabel.Click += (e, contextMenuArgs) =>
                                {
                                    OpenPopupWindow(leftIndex);
                                };
                            }
                        };

                        // Pencil icon is shown only while the mouse is over the label
                        iconLeft.Visibility = ENVisibility.Hidden;
                        // The icon, the pair box, the caption and Box1 each toggle the icon, so it
                        // stays visible while the pointer moves between these overlapping parts.
                        iconLeft.MouseIn += (arg) => iconLeft.Visibility = ENVisibility.Visible;
                        // Pressing the icon opens the same popup as the caption.
                        iconLeft.MouseDown += (arg) => OpenPopupWindow(leftIndex);
                        iconLeft.MouseOut += (arg) =>
                        {
                            iconLeft.Visibility = ENVisibility.Hidden;
                        };

                        labelAndIconPairbox.MouseIn += (arg) => { iconLeft.Visibility = ENVisibility.Visible; };
                        labelAndIconPairbox.MouseOut += (arg) =>
                        {
                            iconLeft.Visibility = ENVisibility.Hidden;
                        };

                        leftLabel.MouseIn += (arg) => iconLeft.Visibility = ENVisibility.Visible;
                        leftLabel.MouseOut += (arg) =>
                        {
                            iconLeft.Visibility = ENVisibility.Hidden;
                        };

                        labelAndIconPairbox.Box1.MouseIn += (arg) => iconLeft.Visibility = ENVisibility.Visible;
                        labelAndIconPairbox.Box1.MouseOut += (arg) =>
                        {
                            iconLeft.Visibility = ENVisibility.Hidden;
                        };

                        // The lists are keyed by the numeric CardInfoId, not by slot position.
                        // ToInt32 must be able to parse the id.
                        this.CardInfoLabel.Add(new CardholderAdditionalInformationContainerModel(cardInfoLabel.CardInfoId.ToInt32(), leftLabel));
                        this.CardInfoContent.Add(new CardholderAdditionalInformationContainerModel(cardInfoLabel.CardInfoId.ToInt32(), leftContent));

                        var leftStack = new NStackPanel
                        {
                            Direction = ENHVDirection.TopToBottom
                        };

                        CErrorMessageLabel errorMessageLabel = new CErrorMessageLabel();
                        // Stacks the input above its error message with 3 units of spacing.
                        NPairBox infoAndErrorMessage = new NPairBox()
                        {
                            BoxesRelation = ENPairBoxRelation.Box1AboveBox2,
                            Spacing = 3,
                            Box1 = leftContent,
                            Box2 = errorMessageLabel
                        };

                        // The error label is stored by slot position, so the array needs at least
                        // as many elements as the highest index used here, or this assignment
                        // throws.
                        this.ErrorMessageLabelArray[leftIndex] = errorMessageLabel;

                        // Each left cell is caption row first, then input and error.
                        leftStack.Add(labelAndIconPairbox);
                        leftStack.Add(infoAndErrorMessage);

                        this.ContentTableLeft.Add(leftStack);
                    }
                    #endregion

                    #region Right
                    // The right column continues where the left ends. With additionalInfoMax = 5
                    // and i = 2, rightIndex is 6, the seventh list entry.
                    int rightIndex = leftIndex + this.additionalInfoMax;
                    if (this.viewModel.CardInfoLabelList.Count > rightIndex)
                    {
                        var cardInfoLabel = this.viewModel.CardInfoLabelList[rightIndex];

                        var iconRight = new NImageBox(CResources.Image_Various_pencil_normal_small_png)
                        {
                            PreferredSize = new NSize(15, 15)
                        };

                        // Gives caption rightIndex + 1, which equals i + additionalInfoMax, so
                        // numbering runs on from the left column.
                        var rightLabel = new CLabel(string.Format(SR.CardInformationNumber, (rightIndex + 1).ToStringInvariant()))
                        {
                            HorizontalPlacement = ENHorizontalPlacement.Stretch,
                            TextAlignment = ENContentAlignment.MiddleLeft,
                            TextWrapMode = ENTextWrapMode.TrimLetter,
                            UserClass = "AdditionnalInfoTextBold"
                        };

                        NWidget rightContent = null;

                        // Same reflection lookup as the left slot, using this entry's CardInfoId.
                        var isInfoEnabled = (bool)cardInfoMappingType.GetProperty($"IsCardInfo{cardInfoLabel.CardInfoId}Enabled").GetValue(this.viewModel.Model.LdapMapping, null);

                        if (cardInfoLabel.CardInfoType == CardInfoTypes.Date || cardInfoLabel.CardInfoType == CardInfoTypes.Choice)
                        {
                            rightContent = new CAutoCompleteComboBox
                            {
                                VerticalPlacement = ENVerticalPlacement.Center,
                                HorizontalPlacement = ENHorizontalPlacement.Left,
                                MaxWidth = 390,
                                MinWidth = 390,
                                Required = cardInfoLabel.Mandatory ?? false,
                                Enabled = isInfoEnabled && !viewModel.ReadOnly,
                                MaxLength = TextBoxMaxLength
                            };

                            ((CAutoCompleteComboBox)rightContent).InitAutoComplete(this.viewModel.AllCardInfoList.Where(c => c.CardInfoId == (i + this.additionalInfoMax).ToStringInvariant()).Select(item => item.CardInfo).ToArray());
                        }
                        else
                        {
                            rightContent = new CTextBox
                            {
                                MaxLength = TextBoxMaxLength,
                                VerticalPlacement = ENVerticalPlacement.Center,
                                HorizontalPlacement = ENHorizontalPlacement.Left,
                                MaxWidth = 390,
                                MinWidth = 390,
                                Required = cardInfoLabel.Mandatory ?? false,
                                Enabled = isInfoEnabled && !viewModel.ReadOnly
                            };
                        }
                        // Right-slot wiring mirrors the left slot and targets rightIndex.
                        var labelAndIconPairbox = new NPairBox(rightLabel, iconRight, true)
                        {
                            HorizontalPlacement = ENHorizontalPlacement.Stretch,
                            Spacing = 5,
                            FillMode = ENStackFillMode.First
                        };
                        labelAndIconPairbox.Box1.MouseUp += (arg) => OpenPopupWindow(rightIndex);

                        rightLabel.MouseDown += (arg) =>
                        {
                            // Double click opens the popup. A right click below builds a fresh
                            // context menu each time.
                            if (arg.Clicks == 2) OpenPopupWindow(rightIndex);

                            if (arg.Button == ENMouseButtons.Right)
                            {
                                var itemNr = new ContextMenuItemModel(SR.EditLabel) { Icon = CImageBoxVariable.CreateImageBox(ImageType.PencilImage) };
                                var cmsLabel = new ContextMenuControl(new List<ContextMenuItemModel>() { itemNr }, false, true);
                                cmsLabel.ShowContextMenuOnRightClick(arg);
                                cmsLabel.Click += (e, contextMenuArgs) =>
                                {
                                    OpenPopupWindow(rightIndex);
                                };
                            }
                        };

                        // Pencil icon is shown only while the mouse is over the label
                        iconRight.Visibility = ENVisibility.Hidden;
                        // Pencil icon visibility follows the same hover rules as in the left slot.
                        iconRight.MouseIn += (arg) => iconRight.Visibility = ENVisibility.Visible;
                        iconRight.MouseDown += (arg) => OpenPopupWindow(rightIndex);
                        iconRight.MouseOut += (arg) =>
                        {
                            iconRight.Visibility = ENVisibility.Hidden;
                        };

                        labelAndIconPairbox.MouseIn += (arg) => { iconRight.Visibility = ENVisibility.Visible; };
                        labelAndIconPairbox.MouseOut += (arg) =>
                        {
                            iconRight.Visibility = ENVisibility.Hidden;
                        };

                        rightLabel.MouseIn += (arg) => iconRight.Visibility = ENVisibility.Visible;
                        rightLabel.MouseOut += (arg) =>
                        {
                            iconRight.Visibility = ENVisibility.Hidden;
                        };

                        labelAndIconPairbox.Box1.MouseIn += (arg) => iconRight.Visibility = ENVisibility.Visible;
                        labelAndIconPairbox.Box1.MouseOut += (arg) =>
                        {
                            iconRight.Visibility = ENVisibility.Hidden;
                        };

                        // Left and right entries are appended alternately, so these lists are not
                        // in id order until the sort below.
                        this.CardInfoLabel.Add(new CardholderAdditionalInformationContainerModel(cardInfoLabel.CardInfoId.ToInt32(), rightLabel));
                        this.CardInfoContent.Add(new CardholderAdditionalInformationContainerModel(cardInfoLabel.CardInfoId.ToInt32(), rightContent));

                        var rightStack = new NStackPanel
                        {
                            Direction = ENHVDirection.TopToBottom
                        };

                        CErrorMessageLabel errorMessageLabel = new CErrorMessageLabel();
                        NPairBox infoAndErrorMessage = new NPairBox()
                        {
                            BoxesRelation = ENPairBoxRelation.Box1AboveBox2,
                            Spacing = 3,
                            Box1 = rightContent,
                            Box2 = errorMessageLabel
                        };

                        // Right error labels fill array positions from additionalInfoMax upward.
                        this.ErrorMessageLabelArray[rightIndex] = errorMessageLabel;

                        rightStack.Add(labelAndIconPairbox);
                        rightStack.Add(infoAndErrorMessage);

                        this.ContentTableRight.Add(rightStack);
                    }
                    #endregion

                    // The sort runs on every pass and builds new lists. After adding ids 1, 6, 2
                    // and 7, the order becomes 1, 2, 6, 7. OrderBy is stable, so entries with
                    // equal ids keep their insertion order.
                    this.CardInfoContent = this.CardInfoContent.OrderBy(q => q.CardInfoID).ToList();
                    this.CardInfoLabel = this.CardInfoLabel.OrderBy(q => q.CardInfoID).ToList();
                }
            }
        }
    }
}
