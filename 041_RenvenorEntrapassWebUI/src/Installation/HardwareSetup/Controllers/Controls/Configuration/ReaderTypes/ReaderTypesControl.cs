/*
 * Builds a controller's reader-type settings panel: up to eight rows, each a combo box bound
 * two-way to one reader index in a ReaderTypesViewModel, plus exit-reader checkboxes and a warning
 * panel. Created must run first because it builds the widgets, initializes the view model, creates
 * the rows and only then binds and wires commands to those widgets. Rows are made once in
 * InitializeReaderTypeRows and afterwards only hidden or shown, with the visible rows kept as a
 * leading run of the list. When the view model raises RebuildRows, every row is hidden and then
 * re-shown from the view model's current reader indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers.Controls.Configuration.ReaderTypes
{
    public class ReaderTypesControl : ControlBase
    {
        #region Fields

        /// <summary>
        /// Source of the reader list and exit-reader info; the local viewModel is built from it in
        /// the constructor.
        /// </summary>
        private readonly ControllerViewModel controllerViewModel;
        private readonly ReaderTypesViewModel viewModel;
        private CStackPanel mainPanel;
        private CStackPanel readerTypesPanel;
        private CStackPanel enableExitReadersPanel;
        private NButton addReaderButton;
        /// <summary>
        /// Rows are added in rowIndex order and never reordered, so a row's position in this list
        /// equals its rowIndex, which RemoveReaderTypeRow relies on when it indexes by position.
        /// </summary>
        private IList<ReaderTypeItem> readerTypesRows;
        private NStackPanel tooManyReadersWarning;

        /// <summary>
        /// Each of these stays null unless controllerViewModel.ExitReader has an entry with the
        /// matching door number, which is why SetBindings checks them for null.
        /// </summary>
        private CCheckbox enableExitReader1;
        private CCheckbox enableExitReader2;
        private CCheckbox enableExitReader3;
        private CCheckbox enableExitReader4;

        #endregion

        public ReaderTypesControl(ControllerViewModel viewModel)
        {
            this.controllerViewModel = viewModel;
            // Readers is shared with the controller view model, so every row's combo box is filled
            // from the same list.
            this.viewModel = new ReaderTypesViewModel(viewModel.ControllerModel.KtType.Value, viewModel)
            {
                Readers = controllerViewModel.Readers
            };
            // The handler touches readerTypesRows, which only exists after Created has run
            // InitializeReaderTypeRows.
            this.viewModel.RebuildRows += ViewModel_RebuildRows;
        }

        #region Bindable Properties

        public bool CanAddReaders => viewModel.CanAddReaders;

        public bool IsIoSmartSelected => viewModel.IsIoSmartSelected;
        public bool IsOSDPSelected => viewModel.IsOSDPSelected;
        public bool IsOSDPioSmartSelected => viewModel.IsOSDPioSmartSelected;

        #endregion

        #region Life Cycle Methods

        public override void Created()
        {
            base.Created();

            View.IsBusy = true;
            InitializeComponents();
            // Must come before the rows are built, since row creation reads MaxRows and
            // ReaderIndex1 to ReaderIndex8.
            viewModel.Initialize();
            InitializeReaderTypeRows();
            SetBindings();
            SetCommands();
            View.IsBusy = false;
        }

        public override void Pause()
        {
            base.Pause();
        }

        public override void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);
            // Re-evaluates the smart reader count on return, which drives the warning's visibility
            // through its binding.
            viewModel.CheckForTooManySmartReaders();
        }

        #endregion

        #region SetBindings

        public void SetBindings()
        {
            if (enableExitReader1 != null)
            {
                // The converter maps the on/off state to the checkbox's boolean, and two-way
                // binding writes a tick back to the view model.
                this.Binding(viewModel, model => model.ExitDoor1OnOff)
                    .On(enableExitReader1, w => w.Checked)
                    .Converter(new OnOffStatesToBooleanConverter())
                    .TwoWay();
            }

            if (enableExitReader2 != null)
            {
                this.Binding(viewModel, model => model.ExitDoor2OnOff)
                    .On(enableExitReader2, w => w.Checked)
                    .Converter(new OnOffStatesToBooleanConverter())
                    .TwoWay();
            }

            if (enableExitReader3 != null)
            {
                this.Binding(viewModel, model => model.ExitDoor3OnOff)
                    .On(enableExitReader3, w => w.Checked)
                    .Converter(new OnOffStatesToBooleanConverter())
                    .TwoWay();
            }

            if (enableExitReader4 != null)
            {
                this.Binding(viewModel, model => model.ExitDoor4OnOff)
                    .On(enableExitReader4, w => w.Checked)
                    .Converter(new OnOffStatesToBooleanConverter())
                    .TwoWay();
            }

            // One-way: the view model alone decides whether these widgets are enabled.
            this.Binding(viewModel, model => model.EnableReaderTypesPanel)
                .On(readerTypesPanel, w => w.Enabled)
                .OneWay();

            this.Binding(viewModel, model => model.EnableAddButton)
                .On(addReaderButton, w => w.Enabled)
                .OneWay();

            this.Binding(viewModel, model => model.EnableExitReadersPanel)
                .On(enableExitReadersPanel, w => w.Enabled)
                .OneWay();

            this.Binding(viewModel, model => model.DisplayTooManySmartReadersWarning)
                .On(tooManyReadersWarning, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();
        }

        public void SetCommands()
        {
            Command(() =>
            {
                // Add reveals the next hidden row rather than creating a new one.
                ShowReaderTypeRow();
            }).ClickOn(addReaderButton);
        }

        #endregion

        #region GetWidget

        public override NWidget GetWidget()
        {
            // Only the main panel is returned here; the exit-reader panel and the warning are
            // never added to it and are exposed through the two methods below for the host to
            // place.
            return mainPanel;
        }

        public NWidget GetSecondaryWidget()
        {
            return enableExitReadersPanel;
        }

        public NWidget GetWarningWidget()
        {
            return tooManyReadersWarning;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// All rows are hidden first so that Update sees each row as not visible; without this, a
        /// visible row holding a negative index, such as one just added, would stay shown.
        /// </summary>
        private void ViewModel_RebuildRows(object sender, EventArgs e)
        {
            HideReaderTypeRows();
            ReinitializeReaderTypeRows();
        }

        #endregion

        #region Initialize Components

        private void InitializeComponents()
        {
            var verticalSpacing = 10;

            mainPanel = new CStackPanel { VerticalSpacing = verticalSpacing };
            readerTypesPanel = new CStackPanel { VerticalSpacing = verticalSpacing, UserClass = "ControllerConfigControlStackSize" };
            enableExitReadersPanel = new CStackPanel { VerticalSpacing = verticalSpacing , UserClass = "ControllerConfigControlStackSize ControllerConfigControlStack15LRPadding" };
            addReaderButton = new NButton(SR.Add) { HorizontalPlacement = ENHorizontalPlacement.Left };

            mainPanel.Add(readerTypesPanel);

            var addButtonPanel = new CStackPanel { UserClass = "ControllerConfigControlStack15LRPadding" };
            addButtonPanel.Add(addReaderButton);

            // The button is always created and bound, but only placed in the layout when readers
            // can be added at build time.
            if (viewModel.CanAddReaders)
                mainPanel.Add(addButtonPanel); 

            foreach (var exitReaderInfo in controllerViewModel.ExitReader)
            {

                // Only door numbers 1 to 4 get a checkbox; any other number is skipped.
                switch (exitReaderInfo.MainDoorNumber)
                {
                    case 1:
                        enableExitReader1 = new CCheckbox(exitReaderInfo.MainDoorDescription);
                        enableExitReadersPanel.Add(enableExitReader1);

                        break;
                    case 2:
                        enableExitReader2 = new CCheckbox(exitReaderInfo.MainDoorDescription);
                        enableExitReadersPanel.Add(enableExitReader2);

                        break;
                    case 3:
                        enableExitReader3 = new CCheckbox(exitReaderInfo.MainDoorDescription);
                        enableExitReadersPanel.Add(enableExitReader3);
                        break;
                    case 4:
                        enableExitReader4 = new CCheckbox(exitReaderInfo.MainDoorDescription);
                        enableExitReadersPanel.Add(enableExitReader4);
                        break;
                }

            }

            var tooManyReadersWarningMessagePair = new NPairBox
            {
                BoxesRelation = ENPairBoxRelation.Box1BelowBox2,
                Box1 = new NLabel(SR.TooManyIOSmardReadersErrorMessage) 
                { 
                    UserClass = "Error"
                },
                Box2 = new NLabel(SR.PleaseEnableAnotherExitReaderErrorMessage)
                {
                    TextWrapMode = Nevron.Nov.Graphics.ENTextWrapMode.NoWrap
                }
            };

            var tooManyReadersWarningPair = new NPairBox
            {
                BoxesRelation = ENPairBoxRelation.Box1AfterBox2,
                Box1 = new CImageBox(CResources.Image_Various_warning_error_small_png) { PreferredSize = new Nevron.Nov.Graphics.NSize(16, 16) },
                Box2 = tooManyReadersWarningMessagePair,
                Spacing = 15
            };

            // Its visibility is driven by DisplayTooManySmartReadersWarning through the binding in
            // SetBindings.
            tooManyReadersWarning = new NStackPanel().AddUserClass("ControllerConfigReaderWarning").AddUserClass("Invalid");
            tooManyReadersWarning.Add(tooManyReadersWarningPair);
        }

        #endregion

        #region ReaderTypeRow Event Handlers and Actions

        /// <summary>
        /// Looks up rows 0 to 7 by rowIndex and lets each row's Update decide whether it is shown.
        /// </summary>
        private void ReinitializeReaderTypeRows()
        {
            UpdateReaderTypeRow(0, viewModel.ReaderIndex1);
            UpdateReaderTypeRow(1, viewModel.ReaderIndex2);
            UpdateReaderTypeRow(2, viewModel.ReaderIndex3);
            UpdateReaderTypeRow(3, viewModel.ReaderIndex4);
            UpdateReaderTypeRow(4, viewModel.ReaderIndex5);
            UpdateReaderTypeRow(5, viewModel.ReaderIndex6);
            UpdateReaderTypeRow(6, viewModel.ReaderIndex7);
            UpdateReaderTypeRow(7, viewModel.ReaderIndex8);
        }

        private void InitializeReaderTypeRows()
        {
            readerTypesRows = new List<ReaderTypeItem>();

            // A MaxRows of 1 builds only the first row; any other value builds all eight.
            if (viewModel.MaxRows == 1)
            {
                AddReaderTypeRow(0, viewModel.ReaderIndex1);
            }
            else
            {
                AddReaderTypeRow(0, viewModel.ReaderIndex1);
                AddReaderTypeRow(1, viewModel.ReaderIndex2);
                AddReaderTypeRow(2, viewModel.ReaderIndex3);
                AddReaderTypeRow(3, viewModel.ReaderIndex4);
                AddReaderTypeRow(4, viewModel.ReaderIndex5);
                AddReaderTypeRow(5, viewModel.ReaderIndex6);
                AddReaderTypeRow(6, viewModel.ReaderIndex7);
                AddReaderTypeRow(7, viewModel.ReaderIndex8);
            }
        }

        private void UpdateReaderTypeRow(int rowIndex, int readerIndex)
        {
            var row = readerTypesRows.FirstOrDefault(w => w.rowIndex == rowIndex);
            row.Update(readerIndex);
        }

        private void AddReaderTypeRow(int rowIndex, int readerIndex)
        {
            // The title gets a 1-based number, so rowIndex 2 is labelled with 3. The item is added
            // to the list and the panel in the same order.
            var item = CreateControl(() => new ReaderTypeItem(string.Format("{0} {1}", SR.ReaderType, rowIndex + 1), this, rowIndex, readerIndex));
            readerTypesRows.Add(item);
            readerTypesPanel.Add(item.GetWidget());
        }

        private void ShowReaderTypeRow()
        {
            // Because visible rows form a leading run, their count is the rowIndex of the first
            // hidden row; with rows 0 to 2 visible the count is 3, so row 3 is shown.
            var rowIndex = readerTypesRows.Count(w => w.IsVisible);
            var currentRow = readerTypesRows.FirstOrDefault(w => w.rowIndex == rowIndex);
            // -1 marks a shown row with no reader chosen yet, unlike the -99 that Update stores
            // for hidden rows.
            viewModel.SetReaderIndex(rowIndex, -1);
            currentRow.Show();
        }

        private void RemoveReaderTypeRow(ReaderTypeItem item)
        {
            // The widget hidden is the last visible one, not the clicked one, which keeps the
            // visible rows contiguous; what the remaining rows show depends on how
            // RemoveReaderIndex changes the bound reader indexes.
            viewModel.RemoveReaderIndex(item.rowIndex);

            // For example, with four rows visible, the row at position 3 is hidden.
            var lastRowIndex = readerTypesRows.Count(w => w.IsVisible) - 1;
            var rowToBeHidden = readerTypesRows[lastRowIndex];

            rowToBeHidden.Hide();
        }

        private void HideReaderTypeRows()
        {
            foreach (var row in readerTypesRows)
            {
                row.Hide();
            }
        }

        #endregion

        #region ReaderTypeItem Sub-Class

        public class ReaderTypeItem : ControlBase
        {
            /// <summary>
            /// Read by the parent to look rows up and to tell the view model which reader index a
            /// row owns.
            /// </summary>
            public readonly int rowIndex;
            private readonly ReaderTypesViewModel viewModel;
            private NPairBox readerTypeBox;
            private NStackPanel comboBoxPanel;
            private NLabel titleLabel;
            private CComboBox readerTypeComboBox;
            private CLabelImageButton removeButton;

            /// <summary>
            /// Collapsed, as set by Hide, is the only hidden state used, so anything else counts as
            /// not visible.
            /// </summary>
            public bool IsVisible => readerTypeBox.Visibility == ENVisibility.Visible;

            public void Hide() => readerTypeBox.Visibility = ENVisibility.Collapsed;

            public void Show() => readerTypeBox.Visibility = ENVisibility.Visible;

            public ReaderTypeItem(string title, ReaderTypesControl control, int rowIndex, int readerIndex)
            {
                this.rowIndex = rowIndex;
                this.viewModel = control.viewModel;

                InitializeComponents(title, readerIndex);
                SetBindings();
                SetCommands(control);
            }

            #region Initialize Components

            public void InitializeComponents(string title, int readerIndex)
            {
                readerTypeComboBox = new CComboBox { Hint = SR.ChooseReaderTypeEllisis }; // Choose Reader Type ...
                removeButton = CImageButton.CreateButton<CLabelImageButton>(ButtonActionType.Remove);
                titleLabel = new NLabel(title);

                comboBoxPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, HorizontalSpacing = 10 };
                comboBoxPanel.Add(readerTypeComboBox);

                // The first row never gets a remove button, so it can only be hidden by the
                // rebuild path, not by the user.
                if (rowIndex > 0)
                {
                    comboBoxPanel.Add(removeButton);
                }

                readerTypeBox = new NPairBox { UserClass = "ControllerConfigPairBox", Box1 = titleLabel, Box2 = comboBoxPanel, BoxesRelation = ENPairBoxRelation.Box1BelowBox2, Spacing = 5 };

                // Items are filled before Update runs here and before SetBindings runs in the
                // constructor, so the bound SelectedIndex has entries to point at.
                InitializeComboBox();
                Update(readerIndex, true);
            }

            #endregion

            #region Update

            /// <summary>
            /// A negative index on a hidden row, or during initialization, is stored as -99 and the
            /// row is hidden; a non-negative index shows the row; a negative index on a visible row
            /// leaves it shown and stores the value as given. For example, Update(-1, true) hides
            /// the row and stores -99, while Update(2) shows it and stores 2.
            /// </summary>
            public void Update(int readerIndex, bool initializing = false)
            {
                if ((!IsVisible || initializing) && readerIndex < 0)
                {
                    readerIndex = -99;
                    Hide();
                }
                else if (readerIndex >= 0)
                {
                    Show();
                }

                viewModel.SetReaderIndex(rowIndex, readerIndex);
            }

            public string GetReaderTypeName()
            {
                // The combo box position is resolved to a name through the view model.
                return viewModel.GetReaderName(readerTypeComboBox.SelectedIndex);
            }

            public void InitializeComboBox()
            {
                // One item per reader, in the order of the Readers list.
                viewModel.Readers.ForEach(r => readerTypeComboBox.Items.Add(new NComboBoxItem(r.ReaderDriverName)));
            }

            #endregion

            public void SetCommands(ReaderTypesControl control)
            {
                Command(() =>
                {
                    // Removal goes through the parent because the parent decides which row widget
                    // to hide.
                    control.RemoveReaderTypeRow(this);
                }).ClickOn(removeButton);
            }

            public void SetBindings()
            {
                // The view model picks the reader index property that belongs to this rowIndex;
                // the offset converter translates between that stored index and the combo box's
                // SelectedIndex, and two-way binding writes the user's choice back.
                this.Binding(viewModel, viewModel.GetReaderIndexPropertyByRowIndex(rowIndex))
                    .On(readerTypeComboBox, w => w.SelectedIndex)
                    .Converter(new CComboBoxIndexOffsetConverter())
                    .TwoWay();
            }

            public override NWidget GetWidget() => readerTypeBox;
        }

        #endregion

    }
}
