/*
 * Builds a two-column panel of twenty labelled text boxes for a site's additional information
 * fields, and binds each box two-way to the matching InfoN property of the view model's site
 * model. The constructor sets the order: it first creates the controls so the label and text box
 * lists exist, then starts loading the label captions from the view model without waiting, then
 * binds the text boxes by list position. Each label is shown in the operator's primary or
 * secondary language. An operator with the ChangeSiteLabel right can rename a label with a
 * double-click, the pencil icon or a right-click menu. Each of these opens a naming modal, and the
 * change is saved through the view model.
 */
using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Site.Controls
{
    public class SiteInformationControl : ControlBase
    {
        private SiteFormViewModel viewModel;
        NStackPanel mainPanel;
        NStackPanel firstColumn;
        NStackPanel secondColumn;
        /// <summary>
        /// Row i's label sits at index i here, its text box at index i of siteInfoTextBoxList, and
        /// its names at index i of the view model's SiteInfoLabelModelList.
        /// </summary>
        private List<NLabel> siteInfoLabelList;
        /// <summary>
        /// Read once when the control is created, so a later language change does not relabel this
        /// control; an unset language falls back to the enum's default value.
        /// </summary>
        private readonly OperatorLanguageType operatorLanguage = ApplicationContext.Current.SmartService.Operator.OperatorLanguage.GetValueOrDefault();
        private List<CTextBox> siteInfoTextBoxList;
        /// <summary>
        /// The row count must be at least twenty, because InitializeBindings indexes twenty text
        /// boxes; half the rows go to each column.
        /// </summary>
        private int additionalInformationControlCount = 20;

        /// <summary>
        /// Order matters: the lists are filled by InitializeComponents before label names and
        /// bindings index into them.
        /// </summary>
        public SiteInformationControl(SiteFormViewModel siteFormViewModel)
        {
            viewModel = siteFormViewModel;
            InitializeComponents();
            InitializeLabelNames();
            InitializeBindings();
        }

        /// <summary>
        /// The index steps through the text boxes in creation order, so Info1 binds to box 0 and
        /// Info20 to box 19; Info1 to Info10 land in the first column and Info11 to Info20 in the
        /// second.
        /// </summary>
        private void InitializeBindings()
        {
            int index = 0;
            Binding(viewModel.SiteModel, c => c.Info1).On(siteInfoTextBoxList[index++], w => w.Text).TwoWay();
            Binding(viewModel.SiteModel, c => c.Info2).On(siteInfoTextBoxList[index++], w => w.Text).TwoWay();
            Binding(viewModel.SiteModel, c => c.Info3).On(siteInfoTextBoxList[index++], w => w.Text).TwoWay();
            Binding(viewModel.SiteModel, c => c.Info4).On(siteInfoTextBoxList[index++], w => w.Text).TwoWay();
            Binding(viewModel.SiteModel, c => c.Info5).On(siteInfoTextBoxList[index++], w => w.Text).TwoWay();
            Binding(viewModel.SiteModel, c => c.Info6).On(siteInfoTextBoxList[index++], w => w.Text).TwoWay();
            Binding(viewModel.SiteModel, c => c.Info7).On(siteInfoTextBoxList[index++], w => w.Text).TwoWay();
            Binding(viewModel.SiteModel, c => c.Info8).On(siteInfoTextBoxList[index++], w => w.Text).TwoWay();
            Binding(viewModel.SiteModel, c => c.Info9).On(siteInfoTextBoxList[index++], w => w.Text).TwoWay();
            Binding(viewModel.SiteModel, c => c.Info10).On(siteInfoTextBoxList[index++], w => w.Text).TwoWay();

            Binding(viewModel.SiteModel, c => c.Info11).On(siteInfoTextBoxList[index++], w => w.Text).TwoWay();
            Binding(viewModel.SiteModel, c => c.Info12).On(siteInfoTextBoxList[index++], w => w.Text).TwoWay();
            Binding(viewModel.SiteModel, c => c.Info13).On(siteInfoTextBoxList[index++], w => w.Text).TwoWay();
            Binding(viewModel.SiteModel, c => c.Info14).On(siteInfoTextBoxList[index++], w => w.Text).TwoWay();
            Binding(viewModel.SiteModel, c => c.Info15).On(siteInfoTextBoxList[index++], w => w.Text).TwoWay();
            Binding(viewModel.SiteModel, c => c.Info16).On(siteInfoTextBoxList[index++], w => w.Text).TwoWay();
            Binding(viewModel.SiteModel, c => c.Info17).On(siteInfoTextBoxList[index++], w => w.Text).TwoWay();
            Binding(viewModel.SiteModel, c => c.Info18).On(siteInfoTextBoxList[index++], w => w.Text).TwoWay();
            Binding(viewModel.SiteModel, c => c.Info19).On(siteInfoTextBoxList[index++], w => w.Text).TwoWay();
            Binding(viewModel.SiteModel, c => c.Info20).On(siteInfoTextBoxList[index++], w => w.Text).TwoWay();
        }

        /// <summary>
        /// Runs as async void, so the constructor returns before the names arrive and the labels
        /// stay empty until the load completes; label models are applied in list order to labels 0,
        /// 1, 2 and so on.
        /// </summary>
        private async void InitializeLabelNames()
        {
            await viewModel.GetConnectionInformationLabelNames();
            int index = 0;
            viewModel.SiteInfoLabelModelList.ForEach(s =>
            {
                // Any language other than Primary shows the secondary name.
                siteInfoLabelList[index].Text = operatorLanguage == OperatorLanguageType.Primary ? s.PrimaryName : s.SecondaryName;
                index++;
            });
        }

        /// <summary>
        /// Opens the naming modal prefilled with row i's current primary and secondary names; on OK
        /// it updates the label, replaces the model entry, and saves all the additional
        /// information.
        /// </summary>
        private async void OpenLanguageModal(int i)
        {
            NamingControl namingControl = new NamingControl(ENHVDirection.TopToBottom, optionalAttribute: true, maxLengthType: MaxLengthType.Limited60)
            {
                ShowTitle = false,
                AlternativeHint = "SiteInformation"
            };
            if (NamingView.ShowModal(() => namingControl, viewModel.SiteInfoLabelModelList.ToList()[i].PrimaryName,
                viewModel.SiteInfoLabelModelList.ToList()[i].SecondaryName, SR.EditInformationLabel) == ENWindowResult.OK)
            {

                // A blank entry keeps the stored name for that language; for example, with primary
                // as the operator language, a blank primary and "Gate" as secondary leaves the
                // label text unchanged.
                siteInfoLabelList[i].Text = operatorLanguage == OperatorLanguageType.Primary
                    ? (string.IsNullOrWhiteSpace(namingControl.PrimaryLanguageText) ? viewModel.SiteInfoLabelModelList.ToList()[i].PrimaryName : namingControl.PrimaryLanguageText)
                    : (string.IsNullOrWhiteSpace(namingControl.SecondaryLanguageText) ? viewModel.SiteInfoLabelModelList.ToList()[i].SecondaryName : namingControl.SecondaryLanguageText);

                 // The entry is replaced with a new model that keeps the same SiteInfoId, and each
                 // name falls back to its old value when left blank.
                 viewModel.SiteInfoLabelModelList[i] = new SiteInfoLabelModel
                    {
                        SiteInfoId = viewModel.SiteInfoLabelModelList.ToList()[i].SiteInfoId,
                        PrimaryName = string.IsNullOrWhiteSpace(namingControl.PrimaryLanguageText)? viewModel.SiteInfoLabelModelList.ToList()[i].PrimaryName: namingControl.PrimaryLanguageText,
                        SecondaryName = string.IsNullOrWhiteSpace(namingControl.SecondaryLanguageText) ? viewModel.SiteInfoLabelModelList.ToList()[i].SecondaryName : namingControl.SecondaryLanguageText,
                    };
                // The save runs after the list entry is replaced, so the edited names are
                // included.
                await viewModel.SaveAdditionalInformations(CancellationToken);
            }
        }

        /// <summary>
        /// Returns the root panel built in InitializeComponents.
        /// </summary>
        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        private void InitializeComponents()
        {
            // The root stacks the two columns side by side, 90 apart; UniformWidths Max gives both
            // columns the width of the wider one.
            mainPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit,
                UniformWidths = ENUniformSize.Max,
                FillMode = ENStackFillMode.None,
                HorizontalSpacing = 90,
                Padding = new NMargins(0, 0, 0, 10)
            };

            // UniformHeights Max gives every row in a column the height of the tallest row.
            firstColumn = new NStackPanel()
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit,
                UniformHeights = ENUniformSize.Max,
                FillMode = ENStackFillMode.Equal,
                VerticalSpacing = 10
            };

            secondColumn = new NStackPanel()
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit,
                UniformHeights = ENUniformSize.Max,
                FillMode = ENStackFillMode.Equal,
                VerticalSpacing = 10
            };

            mainPanel.Add(firstColumn);
            mainPanel.Add(secondColumn);

            // The lists must exist before CreateInfoPairBoxes, because CreateLabelPanel appends to
            // siteInfoLabelList as each row is built.
            siteInfoLabelList = new List<NLabel>();
            siteInfoTextBoxList = new List<CTextBox>();
            CreateInfoPairBoxes();
        }

        /// <summary>
        /// Each pass builds one row and appends its label and text box to their lists in the same
        /// step, which keeps the index pairing between the lists.
        /// </summary>
        private void CreateInfoPairBoxes()
        {
            for (int i = 0; i < additionalInformationControlCount; i++)
            {
                NStackPanel labelPanel = CreateLabelPanel(i);

                // Field values are capped at 50 characters and the box is fixed at 390 wide by
                // equal min and max widths.
                CTextBox textBox = new CTextBox
                {
                    HorizontalPlacement = ENHorizontalPlacement.Left,
                    MaxLength = 50,
                    MaxWidth = 390,
                    MinWidth = 390

                };

                siteInfoTextBoxList.Add(textBox);

                NPairBox pairboxRow = new NPairBox
                {
                    BoxesRelation = ENPairBoxRelation.SecondFixed,
                    Box1 = labelPanel,
                    Box2 = textBox,
                    HorizontalPlacement = ENHorizontalPlacement.Fit,
                    Spacing = 0
                };

                // With twenty rows, the integer division gives 10, so rows 0 to 9 fill the first
                // column and rows 10 to 19 the second.
                if (i < additionalInformationControlCount / 2)
                {
                    firstColumn.Add(pairboxRow);
                }
                else
                {
                    secondColumn.Add(pairboxRow);
                }
            }
        }

        /// <summary>
        /// Builds the caption label and pencil icon for one row and wires the edit gestures; each
        /// handler captures the row index so it opens the modal for its own row.
        /// </summary>
        private NStackPanel CreateLabelPanel(int additionalInformationControlIndex)
        {
            NImageBox editAddInfoLabel = CreateEditLabel(additionalInformationControlIndex);
            NLabel siteInfoLabel = new NLabel
            {
                UserClass = "AdditionnalInfoTextBold",
                TextWrapMode = ENTextWrapMode.Ellipsis,
                MaxWidth = 370,
                TextAlignment = ENContentAlignment.MiddleLeft,
                VerticalPlacement = ENVerticalPlacement.Center
            };

            NStackPanel labelPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                Tag = additionalInformationControlIndex,
                HorizontalSpacing = 5,
            };
            // The pencil appears on hover only when the operator has the ChangeSiteLabel right.
            labelPanel.MouseEnter += (args) =>
                {
                   if(viewModel.Operator.ChangeSiteLabel == AccessSimpleRights.Allow)
                   {
                        editAddInfoLabel.Visibility = ENVisibility.Visible;
                   }
                };

            labelPanel.MouseLeave += (args) =>
            { 
                editAddInfoLabel.Visibility = ENVisibility.Hidden; 
            };

            // A right click shows a one-item menu whose entry is disabled without the right;
            // choosing it opens the modal for this row.
            labelPanel.MouseUp += (args) =>
            {
                if (args.Button == ENMouseButtons.Right)
                {

                    var item = new ContextMenuItemModel(SR.EditLabel)
                    {
                        Icon = new CImageBoxVariable(CResources.Image_Various_edit_normal_small_png)
                        {
                            InverseImage = CResources.Image_Various_edit_inverse_small_png,
                        },
                        Enabled = viewModel.Operator.ChangeSiteLabel == AccessSimpleRights.Allow
                    };

                    ContextMenuControl contextMenu = new ContextMenuControl(new List<ContextMenuItemModel> { item }, false, true);
                    contextMenu.ShowContextMenuOnRightClick(args);
                    contextMenu.Click += (e, contextMenuArgs) =>
                    {
                        OpenLanguageModal(additionalInformationControlIndex);
                    };
                }
            };

            // An even click count, such as the second click of a double-click, opens the modal,
            // but only for an operator with the right.
            labelPanel.MouseDown += (args) =>
            {
                if (args.Clicks % 2 == 0)
                {
                    if (viewModel.Operator.ChangeSiteLabel == AccessSimpleRights.Allow)
                    {
                        OpenLanguageModal(additionalInformationControlIndex);
                    }
                }
            };

            labelPanel.Add(siteInfoLabel);
            labelPanel.Add(editAddInfoLabel);

            // Appending here puts the label in the slot that InitializeLabelNames and
            // OpenLanguageModal reach by row index.
            siteInfoLabelList.Add(siteInfoLabel);

            return labelPanel;
        }

        /// <summary>
        /// The pencil starts hidden; its click handler does not check ChangeSiteLabel itself and
        /// relies on the hover handler to show it only when the right is allowed.
        /// </summary>
        private NImageBox CreateEditLabel(int additionalInformationControlIndex)
        {
            NImageBox editLabel = new NImageBox(CResources.Image_Various_pencil_normal_small_png)
            {
                VerticalPlacement = ENVerticalPlacement.Center,
                Visibility = ENVisibility.Hidden,         
            };
            editLabel.PreferredSize = new NSize(16, 16);
            editLabel.MouseDown += (args) =>
            {
                OpenLanguageModal(additionalInformationControlIndex);
            };

            return editLabel;
        }
    }
}
