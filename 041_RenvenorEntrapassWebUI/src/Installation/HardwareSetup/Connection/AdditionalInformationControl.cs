/*
 * Lays out twenty label and text box pairs in two columns so the operator can edit the additional
 * information of a connection. Each text box is bound two ways to one of Info1 to Info20 on the
 * view model's ConnectionModel. The labels are filled in after the control is created, from the
 * view model's label list, showing either the primary or the secondary name depending on the
 * operator's language. Hovering over a label shows a pencil icon. The pencil, a right-click menu
 * or an even click count on a label opens a naming dialog, saves the new names and restores the
 * old ones if the save fails. The constructor must build the controls before binding them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Connection
{
    public class AdditionalInformationControl : ControlBase
    {
        private ConnectionViewModel viewModel;
        /// <summary>
        /// Sets how many pairs CreateInfoPairBoxes builds. InitializeBindings indexes twenty text
        /// boxes, so this value must be at least 20.
        /// </summary>
        private int connectionInfoCount = 20;

        private NStackPanel mainPanel;
        private NStackPanel firstColumn;
        private NStackPanel secondColumn;

        /// <summary>
        /// Both lists are filled in creation order, so the label and the text box at the same index
        /// belong to the same pair.
        /// </summary>
        private List<NLabel> connectionInfoLabelList;
        private List<CTextBox> connectionInfoTextBoxList;

        /// <summary>
        /// Read once, when the field is initialized. It picks whether labels show PrimaryName or
        /// SecondaryName.
        /// </summary>
        private Renvenor.Entrapass.SmartService.Client.Business.Models.OperatorLanguageType operatorLanguage = ApplicationContext.Current.SmartService.Operator.OperatorLanguage.GetValueOrDefault();

        public AdditionalInformationControl(ConnectionViewModel viewModel)
        {
            this.viewModel = viewModel;

            // Must run before InitializeBindings, which reads from connectionInfoTextBoxList.
            this.InitializeComponents();

            this.InitializeBindings();
        }

        /// <summary>
        /// Loads the label texts once the control exists. Cancellation of the control's token is
        /// swallowed; other exceptions are not caught here.
        /// </summary>
        public override async void Created()
        {
            base.Created();
            try
            {
                await this.InitializeLabelNamesAsync();
            }
            catch (OperationCanceledException)
            {
                // do it silently
            }
        }

        private void InitializeBindings()
        {
            // The index goes up after each binding, so Info1 binds to box 0 and Info20 to box 19.
            // Boxes 0 to 9 sit in the first column.
            int i = 0;
            this.Binding(viewModel, c => c.ConnectionModel.Info1).On(connectionInfoTextBoxList[i++], w => w.Text).TwoWay();
            this.Binding(viewModel, c => c.ConnectionModel.Info2).On(connectionInfoTextBoxList[i++], w => w.Text).TwoWay();
            this.Binding(viewModel, c => c.ConnectionModel.Info3).On(connectionInfoTextBoxList[i++], w => w.Text).TwoWay();
            this.Binding(viewModel, c => c.ConnectionModel.Info4).On(connectionInfoTextBoxList[i++], w => w.Text).TwoWay();
            this.Binding(viewModel, c => c.ConnectionModel.Info5).On(connectionInfoTextBoxList[i++], w => w.Text).TwoWay();
            this.Binding(viewModel, c => c.ConnectionModel.Info6).On(connectionInfoTextBoxList[i++], w => w.Text).TwoWay();
            this.Binding(viewModel, c => c.ConnectionModel.Info7).On(connectionInfoTextBoxList[i++], w => w.Text).TwoWay();
            this.Binding(viewModel, c => c.ConnectionModel.Info8).On(connectionInfoTextBoxList[i++], w => w.Text).TwoWay();
            this.Binding(viewModel, c => c.ConnectionModel.Info9).On(connectionInfoTextBoxList[i++], w => w.Text).TwoWay();
            this.Binding(viewModel, c => c.ConnectionModel.Info10).On(connectionInfoTextBoxList[i++], w => w.Text).TwoWay();
            this.Binding(viewModel, c => c.ConnectionModel.Info11).On(connectionInfoTextBoxList[i++], w => w.Text).TwoWay();
            this.Binding(viewModel, c => c.ConnectionModel.Info12).On(connectionInfoTextBoxList[i++], w => w.Text).TwoWay();
            this.Binding(viewModel, c => c.ConnectionModel.Info13).On(connectionInfoTextBoxList[i++], w => w.Text).TwoWay();
            this.Binding(viewModel, c => c.ConnectionModel.Info14).On(connectionInfoTextBoxList[i++], w => w.Text).TwoWay();
            this.Binding(viewModel, c => c.ConnectionModel.Info15).On(connectionInfoTextBoxList[i++], w => w.Text).TwoWay();
            this.Binding(viewModel, c => c.ConnectionModel.Info16).On(connectionInfoTextBoxList[i++], w => w.Text).TwoWay();
            this.Binding(viewModel, c => c.ConnectionModel.Info17).On(connectionInfoTextBoxList[i++], w => w.Text).TwoWay();
            this.Binding(viewModel, c => c.ConnectionModel.Info18).On(connectionInfoTextBoxList[i++], w => w.Text).TwoWay();
            this.Binding(viewModel, c => c.ConnectionModel.Info19).On(connectionInfoTextBoxList[i++], w => w.Text).TwoWay();
            this.Binding(viewModel, c => c.ConnectionModel.Info20).On(connectionInfoTextBoxList[i++], w => w.Text).TwoWay();
        }

        /// <summary>
        /// Awaits the view model's fetch, then writes each entry into the label at the same
        /// position. The list must hold no more entries than there are labels.
        /// </summary>
        private async Task InitializeLabelNamesAsync()
        {
            await viewModel.GetConnectionInformationLabelNames(CancellationToken);
            int index = 0;
            viewModel.ConnectionInfoLabelModelList.ForEach(s =>
            {
                this.connectionInfoLabelList[index].Text = operatorLanguage == OperatorLanguageType.Primary ? s.PrimaryName : s.SecondaryName;
                index++;
            });
        }

        /// <summary>
        /// Edits label i through a new list built from the view model's list. It commits the names,
        /// saves them, and on failure puts back the names that were shown before the dialog.
        /// </summary>
        private async void OpenLanguageModal(int i)
        {
            List<ConnectionInfoLabelModel> infoLabels = this.viewModel.ConnectionInfoLabelModelList.ToList();
            // Names are limited by MaxLengthType.Limited60, while the text boxes allow 50
            // characters.
            var namingControl = new NamingControl(ENHVDirection.TopToBottom, null, true, MaxLengthType.Limited60) { ShowTitle = false, AlternativeHint = "ConnectionInformation" };

            // The dialog opens prefilled with entry i's current names.
            var dialogResult = NamingView.ShowModal(() => namingControl, infoLabels[i].PrimaryName, infoLabels[i].SecondaryName, SR.EditInformationLabel);

            if (dialogResult == ENWindowResult.OK)
            {
                // The old names are captured before the copy is overwritten below. They serve as
                // the fallback for blank input and as the rollback values.
                string oldName1 = infoLabels[i].PrimaryName;
                string oldName2 = infoLabels[i].SecondaryName;

                // Example: a primary-language operator leaves the primary field blank, so the
                // label keeps oldName1 while the secondary name may still change.
                this.connectionInfoLabelList[i].Text = operatorLanguage == OperatorLanguageType.Primary
                    ? (string.IsNullOrWhiteSpace(namingControl.PrimaryLanguageText) ? oldName1 : namingControl.PrimaryLanguageText)
                    : (string.IsNullOrWhiteSpace(namingControl.SecondaryLanguageText) ? oldName2 : namingControl.SecondaryLanguageText);
                // The copy takes the raw dialog texts, blanks included. Only the view model entry
                // applies the fallback.
                infoLabels[i].PrimaryName = namingControl.PrimaryLanguageText;
                infoLabels[i].SecondaryName = namingControl.SecondaryLanguageText;

                // A blank name from the dialog keeps the name captured before the dialog.
                this.viewModel.ConnectionInfoLabelModelList[i] = new ConnectionInfoLabelModel
                {
                    ConnectionInfoId = infoLabels[i].ConnectionInfoId,
                    PrimaryName = string.IsNullOrWhiteSpace(namingControl.PrimaryLanguageText) ? oldName1 : namingControl.PrimaryLanguageText,
                    SecondaryName = string.IsNullOrWhiteSpace(namingControl.SecondaryLanguageText) ? oldName2 : namingControl.SecondaryLanguageText
                };

                // The entry at index i is replaced before the save, so the save sends the edited
                // names.
                try
                {
                    // A failed save is rolled back below.
                    await this.viewModel.SaveAdditionalInformation(this.CancellationToken);
                }
                catch (Exception ex)
                {
                    // Restores the text box label, the copy and the entry in the view model, so
                    // all three show the pre-dialog names again, and shows the error.
                    this.connectionInfoLabelList[i].Text = operatorLanguage == OperatorLanguageType.Primary ? oldName1 : oldName2;
                    infoLabels[i].PrimaryName = oldName1;
                    infoLabels[i].SecondaryName = oldName2;
                    // These assignments change the object created above for index i; the entry is
                    // not replaced again.
                    this.viewModel.ConnectionInfoLabelModelList[i].PrimaryName = oldName1;
                    this.viewModel.ConnectionInfoLabelModelList[i].SecondaryName = oldName2;
                    ApplicationContext.Current.WindowManager.ShowDetailedError(SR.Error, ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Returns the panel that InitializeComponents built in the constructor.
        /// </summary>
        public override NWidget GetWidget()
        {
            return this.mainPanel;
        }

        private void InitializeComponents()
        {
            // Places the two columns side by side, 54 apart, both sized to the wider one.
            this.mainPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit,
                UniformWidths = ENUniformSize.Max,
                FillMode = ENStackFillMode.None,
                HorizontalSpacing = 54,
                Padding = new NMargins(0, 0, 0, 10)
            };

            // Stacks ten pairs vertically, at the height of the tallest, 10 apart.
            this.firstColumn = new NStackPanel()
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit,
                UniformHeights = ENUniformSize.Max,
                FillMode = ENStackFillMode.Equal,
                VerticalSpacing = 10
            };

            this.secondColumn = new NStackPanel()
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit,
                UniformHeights = ENUniformSize.Max,
                FillMode = ENStackFillMode.Equal,
                VerticalSpacing = 10
            };

            this.mainPanel.Add(this.firstColumn);
            this.mainPanel.Add(this.secondColumn);

            // Created empty here; CreateInfoPairBoxes and CreateLabelPanel fill them.
            this.connectionInfoLabelList = new List<NLabel>();
            this.connectionInfoTextBoxList = new List<CTextBox>();

            this.CreateInfoPairBoxes();
        }

        private void CreateInfoPairBoxes()
        {
            // Each pass adds one label through CreateLabelPanel and one text box, keeping both
            // lists aligned.
            for (int index = 0; index < connectionInfoCount; index++)
            {
                var labelPanel = this.CreateLabelPanel(index);

                // Accepts up to 50 characters at a fixed width of 390.
                var infoText = new CTextBox()
                {
                    HorizontalPlacement = ENHorizontalPlacement.Left,
                    MaxLength = 50,
                    MaxWidth = 390,
                    MinWidth = 390
                };
                this.connectionInfoTextBoxList.Add(infoText);

                var infoBox = new NPairBox()
                {
                    BoxesRelation = ENPairBoxRelation.Box1BeforeBox2,
                    Box1 = labelPanel,
                    Box2 = infoText,
                    HorizontalPlacement = ENHorizontalPlacement.Fit
                };

                // With a count of 20, the split point is 10. Index 9 goes to the first column;
                // index 10 fails 10 < 10 and goes to the second.
                if (index < connectionInfoCount / 2)
                {
                    this.firstColumn.Add(infoBox);
                }
                else
                {
                    this.secondColumn.Add(infoBox);
                }
            }
        }

        /// <summary>
        /// Builds the label for pair i and its hidden pencil icon. Every edit path captures i, so
        /// each one opens the modal for this pair.
        /// </summary>
        private NStackPanel CreateLabelPanel(int i)
        {
            var editLabel = CreateEditLabel(i);

            var connectionLabel = new NLabel()
            {
                TextAlignment = ENContentAlignment.MiddleLeft,
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                UserClass = "AdditionnalInfoTextBold"
            };

            var labelPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                HorizontalSpacing = 5,
                Tag = i
            };
            // The pencil stays hidden until the pointer is over the label panel.
            labelPanel.MouseEnter += r =>
            {
                editLabel.Visibility = ENVisibility.Visible;
            };
            labelPanel.MouseLeave += r =>
            {
                editLabel.Visibility = ENVisibility.Hidden;
            };

            // A new menu is built on every right click. Its Click handler is attached after the
            // menu is shown.
            labelPanel.MouseUp += args =>
            {
                if (args.Button == ENMouseButtons.Right)
                {
                    var editOption = new ContextMenuItemModel(SR.EditLabel)
                    {
                        Icon = new CImageBoxVariable(CResources.Image_Various_edit_normal_small_png)
                        {
                            InverseImage = CResources.Image_Various_edit_inverse_small_png
                        }
                    };

                    var options = new List<ContextMenuItemModel>() { editOption };

                    var contextMenu = new ContextMenuControl(options, false, true);

                    contextMenu.ShowContextMenuOnRightClick(args);

                    contextMenu.Click += (o, contextMenuArgs) =>
                    {
                        this.OpenLanguageModal(i);
                    };
                }
            };

            labelPanel.MouseDown += args =>
            {
                // Counts of 2, 4 and so on open the dialog; a single click does nothing.
                if ((args.Clicks % 2) == 0)
                {
                    OpenLanguageModal(i);
                }
            };

            labelPanel.Add(connectionLabel);
            labelPanel.Add(editLabel);
            // Added in the same order as the text boxes, so connectionInfoLabelList[i] labels
            // connectionInfoTextBoxList[i].
            connectionInfoLabelList.Add(connectionLabel);
            return labelPanel;
        }

        /// <summary>
        /// A 16 by 16 pencil icon, hidden at first. Pressing a mouse button on it opens the modal
        /// for pair i.
        /// </summary>
        private NImageBox CreateEditLabel(int i)
        {
            var img = new NImageBox(CResources.Image_Various_pencil_normal_small_png)
            {
                VerticalPlacement = ENVerticalPlacement.Center,
                PreferredSize = new NSize(16, 16),
                Visibility = ENVisibility.Hidden
            };
            img.MouseDown += args =>
            {
                this.OpenLanguageModal(i);
            };

            return img;
        }
    }
}
