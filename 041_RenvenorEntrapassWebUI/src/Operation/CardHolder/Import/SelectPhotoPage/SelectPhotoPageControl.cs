/*
 * Drives the photo step of a card holder CSV import. The user picks image files in a multi-select
 * dialog, the view model validates them, and the results are bound to a table from which selected
 * rows can be removed. The table and its two action buttons stay hidden until a dialog closes with
 * OK. They are hidden again on cancel or once the last row is removed. The remove button's enabled
 * state is recomputed on row clicks, key presses, right-button releases and select-all. Removing a
 * row also clears SavePicture on the matching card model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Grid;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.TableListView;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.CsvModel;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.Import.SelectFilePage;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.NOV;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder.Import.SelectPhotoPage
{
    public class SelectPhotoPageControl : ControlBase
    {
        private CardHolderImportViewModel viewModel;
        private TableListView photoTable;
        /// <summary>
        /// Handed to the view model on every OK. RemoveSelectedPhotos indexes it by grid row
        /// position, so its order has to match the table rows.
        /// </summary>
        private List<SelectPhotoDataSourceModel> selectPhotoDataSource;
        private NStackPanel selectPhotoPanel;
        private NButton selectPhotoButton;
        private NButton selectAllTableRowsButton;
        private NButton removePhotoButton;
        private NDockPanel mainPanel;

        /// <summary>
        /// InitializePhotoTable must run first, because InitializeComponents hides and places the
        /// table's widget.
        /// </summary>
        public SelectPhotoPageControl(CardHolderImportViewModel viewModel)
        {
            this.viewModel = viewModel;
            InitializePhotoTable();
            InitializeComponents();
        }

        /// <summary>
        /// Raised only on the OK path, after validation and rebinding, with the dialog result that
        /// carries the chosen files.
        /// </summary>
        public event EventHandler<NOpenFileDialogResult> ValidateFinished;

        private void InitializePhotoTable()
        {
            this.photoTable = this.CreateControl<TableListView>();
            // Extended mode is set on both the wrapper and its grid so several rows can be
            // selected, which select-all and multi-row removal rely on.
            this.photoTable.SelectionMode = ENSelectionMode.Extended;
            this.photoTable.TableGrid.Selection.Mode = ENSelectionMode.Extended;
            this.photoTable.OperatorSpaceTableKey = "CardHolderImportPhotoView";
            this.photoTable.DisplayHeaderContextMenu = false;
            this.photoTable.DisplayContextMenu = false;
            this.selectPhotoDataSource = new List<SelectPhotoDataSourceModel>();
            // At this point the table is bound to viewModel.SelectPhotoDataSource, not to the
            // local list; the local list becomes the view model's source only after a dialog OK.
            this.SetDataSource();
            this.photoTable.RowClick += new EventHandler<object>(this.PhotoTable_RowClick);
            this.photoTable.TableGrid.MouseUp += new Function<NMouseButtonEventArgs>(this.TableGrid_MouseUp);
            this.photoTable.RowOnKeyDown += PhotoTable_RowOnKeyDown;
        }

        private void TableGrid_MouseUp(NMouseButtonEventArgs arg)
        {
            if(arg.Button == ENMouseButtons.Right)
            {
                // hasSelectedRow is true when every row is unselected, so it is negated. With no
                // rows, All returns true and remove is disabled.
                bool hasSelectedRow = photoTable.TableGrid.Rows.ToEnumerable().All(r => r.IsSelected == false);
                this.removePhotoButton.Enabled = !hasSelectedRow;
            }
        }

        private void PhotoTable_RowOnKeyDown(object sender, NKeyEventArgs e)
        {
            // Recomputed on every key press, so deselecting the last row by keyboard leaves a
            // count of 0 and disables remove.
            bool selected = photoTable.TableGrid.Selection.SelectedCount > 0;
            removePhotoButton.Enabled = selected;
        }

        private void PhotoTable_RowClick(object sender, object e)
        {
            // Enables remove on any row click without checking the selection count.
            removePhotoButton.Enabled = true;
        }

        private void SetDataSource()
        {
            // Rebinding is how the table picks up new, validated or cleared rows, so it is called
            // again after validation and after a reset. The first two columns are frozen to the
            // leading edge.
            this.photoTable.SetDataSource(this.viewModel.SelectPhotoDataSource, x =>
            {
                x.Create(c => c.StatusWidget, " ", true, ENColumnFreezeMode.Leading, true, new CWidgetColumnFormat(), 50);
                x.Create(c => c.Status, SR.Status, true, ENColumnFreezeMode.Leading, true, null, 0, null, true, true);
                x.Create(c => c.CardHolderPhoto, SR.CardHolderPhoto, true, ENColumnFreezeMode.None, true);
                x.Create(c => c.PhotoFileName, SR.PhotoFileName, true, ENColumnFreezeMode.None, true);
            });
        }

        public void ResetTable()
        {
            // After an OK this is the same list instance as selectPhotoDataSource, so clearing it
            // empties both before the table is hidden and rebound.
            this.viewModel.SelectPhotoDataSource.Clear();
            this.photoTable.GetWidget().Visibility = ENVisibility.Hidden;
            this.removePhotoButton.Visibility = ENVisibility.Hidden;
            this.selectAllTableRowsButton.Visibility = ENVisibility.Hidden;
            SetDataSource();
        }

        private void SelectAllTableRows_Click(NEventArgs arg)
        {
            // On an empty table the count stays 0, so remove stays disabled.
            this.photoTable.SelectAllRows();
            removePhotoButton.Enabled = photoTable.TableGrid.Selection.SelectedCount > 0;
        }

        private void SelectPhotoButton_Click(NEventArgs arg)
        {
            // One filter entry holds all five extensions, so SelectedFilter 0 picks it.
            var fileTypes = new string[] { "jpg", "jpeg", "png", "bmp", "gif" };

            var openFileDialog = new NOpenFileDialog()
            {
                FileTypes = new NFileDialogFileType[] { new NFileDialogFileType(SR.ImageFiles, fileTypes) },
                SelectedFilter = 0,
                MultiSelect = true,
                Title = SR.SelectCardHolderImageFile
            };

            openFileDialog.RequestShow();
            // Each click builds a new dialog, so the Closed handler is attached once per dialog.
            openFileDialog.Closed += OpenFileDialog_Closed;
        }

        private void OpenFileDialog_Closed(NOpenFileDialogResult arg)
        {
            if (arg.Result == ENCommonDialogResult.OK)
            {
                // The list is shared with the view model before ValidatePhotos runs on the chosen
                // files, then the table is rebound.
                viewModel.SelectPhotoDataSource = this.selectPhotoDataSource;
                this.viewModel.ValidatePhotos(arg.Files);
                this.SetDataSource();
                this.removePhotoButton.Visibility = ENVisibility.Visible;
                this.selectAllTableRowsButton.Visibility = ENVisibility.Visible;
                this.photoTable.GetWidget().Visibility = ENVisibility.Visible;
                //disable remove
                removePhotoButton.Enabled = false;
                // Listeners are notified only after the table and buttons are visible.
                ValidateFinished?.Invoke(this, arg);
            }
            else
            {
                // Cancel hides the table and buttons but does not clear any rows already
                // validated.
                this.selectAllTableRowsButton.Visibility = ENVisibility.Hidden;
                this.removePhotoButton.Visibility = ENVisibility.Hidden;
                this.photoTable.GetWidget().Visibility = ENVisibility.Hidden;
            }
        }

        private void RemovePhotoButton_Click(NEventArgs arg)
        {
            // Does nothing when the list is empty. Otherwise it confirms first unless the user has
            // opted out through HideRemovePhotoDialog.
            if (this.selectPhotoDataSource.Count > 0)
            {
                if (!ApplicationContext.Current.AppConfig.HideRemovePhotoDialog)
                {
                    var result = ApplicationContext.Current.WindowManager.ShowWarningConfirmation(
                        null,
                        SR.RemovePhotosTitle,
                        SR.RemovePhotosDescription,
                        SR.Remove,
                        SR.Cancel,
                        true,
                        true);

                    if (result.WindowResult == ENWindowResult.OK)
                    {
                        // The don't-show-again choice is saved only when the user confirms.
                        // Ticking it and then cancelling does not persist it.
                        ApplicationContext.Current.AppConfig.HideRemovePhotoDialog =
                            result.Footer.DontShowAgainCheckBox.Checked;
                        RemoveSelectedPhotos();
                    }
                }
                else
                {
                    RemoveSelectedPhotos();
                }
            }
        }

        private void RemoveSelectedPhotos()
        {
            // Indices are collected before any removal, because RemoveSelectedRows would shift
            // later rows.
            var selectedRows = new List<int>();
            for (int i = 0; i < photoTable.TableGrid.Rows.Count; i++)
            {
                if (photoTable.TableGrid.Rows[i].IsSelected)
                {
                    selectedRows.Add(i);
                }
            }

            // Where is lazy, so this filter is re-run for each FirstOrDefault below.
            IEnumerable<CsvCardModel>  card = viewModel.CardModelList.Where(c => !string.IsNullOrWhiteSpace(c.UserPicture));

            foreach (var index in selectedRows)
            {
                // Pairs a grid row with a card by position and picture value. For example, if rows
                // 0 and 2 are selected, photos selectPhotoDataSource[0] and [2] are each matched
                // to the first card with Ok status whose UserPicture equals them.
                CsvCardModel cc = card.FirstOrDefault(c => c.Status == SR.Ok && selectPhotoDataSource[index].CardHolderPhoto == c.UserPicture);
                if (cc != null)
                {
                    // to not save picture
                    cc.SavePicture = false;
                }
            }

            this.photoTable.RemoveSelectedRows();
            // No rows remain selected after removal, so remove is disabled.
            this.removePhotoButton.Enabled = false;

            // Removing the last row resets the page to its initial hidden state.
            if (this.photoTable.TableGrid.Rows.Count <= 0)
            {
                this.ResetTable();
            }
        }

        public override NWidget GetWidget()
        {
            // mainPanel is built in InitializeComponents, so it is set once the constructor
            // returns.
            return this.mainPanel;
        }

        /// <summary>
        /// The order is: the select-photo button, a row holding select-all and remove, then the
        /// table, all inside a padded dock panel.
        /// </summary>
        private void InitializeComponents()
        {
            this.StylePhotoTable();

            this.CreateSelectPhotoButton();

            // Both buttons start hidden and are shown only after a successful dialog.
            this.removePhotoButton = new CSecondaryButton(SR.RemoveSelectedPhotos) { Visibility = ENVisibility.Hidden };
            this.selectAllTableRowsButton = new CSecondaryButton(SR.SelectAll) { Visibility = ENVisibility.Hidden };
            this.selectAllTableRowsButton.Click += new Function<NEventArgs>(this.SelectAllTableRows_Click);
            this.removePhotoButton.Click += new Function<NEventArgs>(this.RemovePhotoButton_Click);

            this.selectPhotoPanel = new NStackPanel();
            this.selectPhotoPanel.AddUserClass("CsvControlContainer");

            // In a right-to-left row, the first-added select-all sits at the right edge with
            // remove to its left.
            var stackPanel = new NStackPanel
            {
                Direction = ENHVDirection.RightToLeft
            };
            stackPanel.Add(this.selectAllTableRowsButton);
            stackPanel.Add(this.removePhotoButton);

            this.selectPhotoPanel.Add(this.selectPhotoButton);
            this.selectPhotoPanel.Add(stackPanel);
            this.selectPhotoPanel.Add(this.photoTable.GetWidget());

            var paddedContainer = new NDockPanel();
            paddedContainer.AddUserClass("CsvPaddedContent");
            paddedContainer.Add(this.selectPhotoPanel, ENDockArea.Center);

            this.mainPanel = new NDockPanel();
            // same wizard class to provide padded.
            this.mainPanel.AddUserClass("CsvWizardStepContent");
            this.mainPanel.Add(paddedContainer, ENDockArea.Center);
        }

        private void CreateSelectPhotoButton()
        {
            var imageBox = new CImageBoxVariable(CResources.Image_Various_download_normal_small_png)
            { InverseImage = CResources.Image_Various_download_inverse_small_png ,
                PreferredSize = new NSize(30, 30) };

            var label = new CH1Label(SR.SelectPhotos)
            {
                TextAlignment = ENContentAlignment.MiddleLeft
            };

            var secondLabel = new NLabel(SR.SelectPhotoSubtext1)
            {
                TextAlignment = ENContentAlignment.MiddleLeft
            };
            secondLabel.AddUserClass("CsvControlGrayFontLabel");

            var thirdLabel = new NLabel(SR.SelectPhotoSubtext2)
            {
                TextAlignment = ENContentAlignment.MiddleLeft
            };
            thirdLabel.AddUserClass("CsvControlGrayFontLabel");

            // Icon, heading and two gray subtext labels run left to right. FillMode Last gives the
            // remaining width to the final label.
            var buttonContent = new NStackPanel()
            {
                Direction=ENHVDirection.LeftToRight,

                FillMode = ENStackFillMode.Last
            };
            buttonContent.Add(imageBox);
            buttonContent.Add(label);
            buttonContent.Add(secondLabel);
            buttonContent.Add(thirdLabel);

            this.selectPhotoButton = new CSecondaryButton(buttonContent) { UserClass = "ImportButtonContent" };
            this.selectPhotoButton.Click += this.SelectPhotoButton_Click;
        }

        private void StylePhotoTable()
        {
            // The table is hidden until a dialog closes with OK.
            this.photoTable.GetWidget().Visibility = ENVisibility.Hidden;
        }
    }
}
