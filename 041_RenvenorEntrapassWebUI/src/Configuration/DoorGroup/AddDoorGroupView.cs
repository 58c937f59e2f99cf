/*
 * Builds a tab for creating a door group: a header with Save/Cancel buttons and primary and
 * secondary name fields, above a searchable table of doors with one checkbox each. The view owns
 * the widgets, and AddDoorGroupViewModel holds the shared selection state in SelectedDoorID as
 * string door ids, where "0" stands for the select-all row. Checkbox clicks and search filtering
 * update that list and the table together. Save copies the selected ids into the model's
 * DoorGroupItems and sends them through the door service, and DoorGroupValidator is attached to
 * the Save command.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.AutoComplete;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Tabs;
using Nevron.Nov.Text;
using Nevron.Nov.UI.Picker;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Nevron.Nov.Text.Designers;
using System.Threading;
using System.Linq.Expressions;
using FluentValidation;
using NevronAlias = Nevron.Nov;

namespace Renvenor.Entrapass.Web.UI.Configuration.DoorGroup
{
    public class AddDoorGroupView : TabViewBase
    {
        /// <summary>
        /// Created in the constructor before any widgets, because CreateCheckbox reads its
        /// SelectedDoorID to set each box's initial state.
        /// </summary>
        private readonly AddDoorGroupViewModel viewModel;
        private DataRootModel parent;
        private NStackPanel headerStackPanel;
        private NDockPanel mainLayoutPanel;
        private CStackPanel doorListPanel;
        /// <summary>
        /// Row 0 of this table's body is always the select-all checkbox tagged "0", because each
        /// rebuild adds that row first; UpdateAllCheckboxes relies on this position.
        /// </summary>
        private CTable table;
        private NamingControl namingControl;
        private NStackPanel saveCancelButtonsPanel;
        private COkCancel okCancel;
        private NStackPanel tablePanel;
        private AutoCompleteControl searchTextBox;

        public AddDoorGroupView(DataRootModel parent, IEnumerable<DoorFieldModel> listDoorFieldModel)
                : base(ViewNameHelper.CreateViewName(ViewTopSection.Configuration, ViewSubSection.AccessLevel, ViewOperation.Add))
        {
            Title = SR.AddDoorGroup;
            this.parent = parent;

            // The parent's integer id becomes the group's GatewaySiteId; for example, an id of 12
            // is stored as "12".
            viewModel = new AddDoorGroupViewModel(this.parent.Id);
            viewModel.DoorListModel = listDoorFieldModel;
            // Must run before SetActionButtons, since InitializeComponents is what creates
            // okCancel.
            InitializeComponents();
            SetActionButtons(okCancel);
        }

        public override NWidget GetCenterWidget()
        {
            return mainLayoutPanel;
        }

        public override NWidget GetTopWidget()
        {
            return headerStackPanel;
        }

        public override async void Created()
        {
            base.Created();
            try
            {
                // Door rows are appended here after the select-all row that InitializeComponents
                // already put in the table, so each door row follows it.
                InitializeDoorGroupTable();
                InitializeBindings();
                InitializeCommands();
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void InitializeCommands()
        {
            Action func(AddDoorGroupViewModel m)
            {
                return () => Save();
            }

            // Ties a command to the OK button that calls Save, and gives that command
            // DoorGroupValidator, whose only rule requires a non-empty PrimaryName.
            this.Command(viewModel, (Func<AddDoorGroupViewModel, Action>)func).ClickOn(okCancel.OkButton).Validate(new DoorGroupValidator());

            // Cancel leaves the view without saving anything, although it pops with an OK result.
            okCancel.CancelButton.Click += (args) => Navigation.PopView(ENWindowResult.OK);
        }

        private void InitializeBindings()
        {
            // The two-way binding writes typed text into PrimaryName, whose setter also copies it
            // into DoorGroupModel, so the typed name is what gets saved; the label and message
            // link show that property's validation error.
            this.Binding(viewModel, m => m.PrimaryName).On(namingControl.PrimaryLanguage, t => t.Text).TwoWay().ErrorAssociation(namingControl.PrimaryLanguageLabel).ErrorMessage(namingControl.PrimaryLanguageErrorMessageLabel);
            this.Binding(viewModel, m => m.SecondaryName).On(namingControl.SecondaryLanguage, t => t.Text).TwoWay();
        }

        private async void Save()
        {
            try
            {
                IsBusy = true;

                // The item list is rebuilt from the current selection on every save attempt, so an
                // earlier failed attempt leaves no stale or duplicate items.
                viewModel.DoorGroupModel.DoorGroupItems.Clear();
                foreach (var doorID in viewModel.SelectedDoorID)
                {
                    // "0" only marks the select-all checkbox and is not a door, so it is never
                    // sent as a group item.
                    if (doorID != "0")
                    {
                       viewModel.DoorGroupModel.DoorGroupItems.Add(new DoorGroupItemModel
                        {
                            Item = doorID
                        });
                    }
                }

                // The view's CancellationToken is passed through to the service call, so closing
                // the tab can abort a pending save.
                var saved = await viewModel.SaveDoorGroupAsync(CancellationToken);
                // The view is popped only on success; after a failure the tab stays open with its
                // input so the user can retry.
                if (saved)
                {
                    IsBusy = false;
                    ClearTrackingChanges();
                    Navigation.PopView(ENWindowResult.OK);
                }
            }
            catch (Exception ex)
            {
                // Any failure of the save, including cancellation, is caught here and shown to
                // the user, so no exception leaves this async void method.
                ApplicationContext.Current.WindowManager.ShowDetailedError(SR.Error, ex.Message, ex);
            }
            finally
            {
                // Clears the busy state on every path, including an exception or a false result.
                IsBusy = false;
            }
        }

        /// <summary>
        /// Rebuilds the whole body on each filter change: the select-all row first, then every door
        /// whose description contains the search text, ignoring case. Because CreateCheckbox reads
        /// SelectedDoorID, doors that were checked stay checked when they reappear, and hidden
        /// doors keep their selection.
        /// </summary>
        private void SearchTextBox_TextBoxChanged(object sender, AutoCompleteEventArgs e)
        {
            table.Body.Clear();

            table.Add(CreateCheckbox("0"), SR.SelectAll);

            foreach (var item in viewModel.DoorListModel)
            {
                if (item.Description.ContainsIgnore(e.AutoSearchBoxText))
                {
                    table.Add(CreateCheckbox(item.Id.ToString()), item.Description);
                }
            }

            // Re-derives the select-all state for the rows now shown; if no door matched, this
            // leaves the body empty.
            UpdateAllCheckboxes();
        }

        private void InitializeComponents()
        {
            headerStackPanel = new NStackPanel();

            mainLayoutPanel = new NDockPanel()
            {
                UserClass = "ConfigurationScheduleEditMainContent",
                HorizontalPlacement = ENHorizontalPlacement.Stretch,
                VerticalPlacement = ENVerticalPlacement.Stretch,
            };

            tablePanel = new NStackPanel()
            {
                VerticalPlacement = ENVerticalPlacement.Stretch,
                HorizontalPlacement = ENHorizontalPlacement.Stretch,
                VerticalSpacing = 15
            };

            // Height formulas are re-evaluated by the layout, so the panel fills its grandparent
            // minus the horizontal scroll bar, and the table panel fills that panel.
            mainLayoutPanel.SetFx(NStackPanel.PreferredHeightProperty, "$Parent.$Parent.Height - $Parent.HScrollBar.Height");
            tablePanel.SetFx(NStackPanel.PreferredHeightProperty, "$Parent.Height");

            saveCancelButtonsPanel = new NStackPanel()
            {
                Direction = ENHVDirection.RightToLeft,
                UserClass = "ConfigurationScheduleEditHeaderContent"
            };

            okCancel = new COkCancel(SR.Save);
            saveCancelButtonsPanel.Add(okCancel);

            namingControl = CreateControl(() => new NamingControl(ComponentType.AccessLevelModel, ENHVDirection.RightToLeft, string.Empty, true, MaxLengthType.Auto));
            namingControl.ShowTitle = false;
            namingControl.GetWidget().AddUserClass("Dark");
            namingControl.GetWidget().Padding = new NMargins(15);
            namingControl.NamingHorizontalPlacement = ENHorizontalPlacement.Left;
            namingControl.NamingHorizontalSpacing = 60;
            headerStackPanel.Add(saveCancelButtonsPanel);
            headerStackPanel.Add(namingControl);

            tablePanel.Add(CreateSearchControl());


            CreateDoorTableControl();
        }

        private void CreateDoorTableControl()
        {
            table = new CTable()
            {
                UserClass = "TableBorders",
                HorizontalPlacement = ENHorizontalPlacement.Stretch,
                VerticalPlacement = ENVerticalPlacement.Stretch,
                MaxHeight = 400
            };

            table.Body.UserClass = "AccessLevelTableBody";
            // The select-all row is added at creation time so that it stays at index 0 when door
            // rows are appended later in Created.
            table.Add(CreateCheckbox("0"), SR.SelectAll);
            var doorsHeaderCell = new CTableHeaderCell(SR.Doors) { MinWidth = 700 };

            table.Header.Add(SR.Select, doorsHeaderCell);
            // Keeps the table 50 units shorter than its panel, leaving room for the search box
            // above it, in addition to the fixed MaxHeight of 400.
            table.SetFx(CTable.MaxHeightProperty, "$Parent.Height - 50");

            tablePanel.Add(table);
            mainLayoutPanel.Add(tablePanel, ENDockArea.Center);
        }

        private NWidget CreateCheckbox(string doorID)
        {
            var check = new NCheckBox
            {
                Tag = doorID,
                Checked = viewModel.SelectedDoorID.Contains(doorID)
            };

            check.Click += Checkbox_Click;

            return check;
        }

        private void Checkbox_Click(NEventArgs arg)
        {
            NCheckBox check = (NCheckBox)arg.CurrentTargetNode;
            // The tag is parsed as an integer and zero marks the select-all row: tag "0" gives 0
            // and takes the select-all path, while tag "17" is handled as a single door.
            var isAllCheckbox = Convert.ToInt32(check.Tag.ToString()) == 0;
            // By the time Click fires, Checked already holds the box's new state, so it decides
            // between adding and removing.
            if (check.Checked)
            {
                HandleCheckboxChecked(check, isAllCheckbox);
            }
            else
            {
                HandleCheckboxUnchecked(check, isAllCheckbox);
            }        
        }

        private void InitializeDoorGroupTable()
        {
            if (viewModel.DoorListModel == null)
            {
                // With no door list, a placeholder row without a checkbox is shown so the table is
                // not empty.
                table.Add(null, " ");
                return;
            }
            foreach (var item in viewModel.DoorListModel)
            {
                table.Add(CreateCheckbox(item.Id.ToString()), item.Description);
            }
        }

        private AutoCompleteControl CreateSearchControl()
        {
            searchTextBox = CreateControl(() => new AutoCompleteControl(new AutoCompleteSuggestionsModel[0], new NWidgetFactory<AutoCompleteSuggestionsModel>(), SR.SearchHint));
            searchTextBox.GetWidget().HorizontalPlacement = ENHorizontalPlacement.Right;
            searchTextBox.GetWidget().VerticalPlacement = ENVerticalPlacement.Stretch;
            // Filtering runs as the user types, with each change raising FilterChanged.
            searchTextBox.AutoSearchType = AutoSearchOption.OnTyping;
            searchTextBox.FilterChanged += SearchTextBox_TextBoxChanged;

            return searchTextBox;
        }

        private void HandleCheckboxChecked(NCheckBox check, bool isAllCheckbox)
        {
            if (!isAllCheckbox)
            {
                viewModel.SelectedDoorID.Add(check.Tag.ToString());
                // After one door is checked, the select-all box may now need to be checked too if
                // every visible door is checked.
                UpdateAllCheckboxes();
            }
            else
            {
                // Select-all affects only the rows currently visible under the search filter.
                SelectAllCheckboxes();
            }
        }

        private void HandleCheckboxUnchecked(NCheckBox check, bool isAllCheckbox)
        {
            if (!isAllCheckbox)
            {
                viewModel.SelectedDoorID.Remove(check.Tag.ToString());
                UpdateAllCheckboxes();
            }
            else
            {
                DeselectAllCheckboxes();
            }
        }
        
        /// <summary>
        /// Keeps the select-all box in step with the visible doors. For rows [select-all, door 5
        /// checked, door 8 unchecked], it reads the select-all state, passes door 5, then finds
        /// door 8 unchecked, unchecks row 0, removes "0" and stops. If every door row is checked
        /// while select-all is not, it checks row 0 and adds "0".
        /// </summary>
        private void UpdateAllCheckboxes()
        {
            bool isAllChecked = true;
            bool allCheckboxIsChecked = false;

            // A body with only one row holds just the select-all row, meaning no door is visible,
            // so that row is removed as well.
            if (table.Body.Rows.Count == 1)
            {
                table.Body.Clear();
                return;
            }

            foreach (CTableRow currentCheckbox in table.Body.Rows)
            {
                var checkbox = (NCheckBox)((NContentHolder)currentCheckbox.Cells[0]).Content;

                if (checkbox.Tag.ToString() == "0")
                {
                    allCheckboxIsChecked = checkbox.Checked;
                }
                else if (!checkbox.Checked)
                {
                    ((NCheckBox)((NContentHolder)table.Body.Rows[0].Cells[0]).Content).Checked = false;
                    viewModel.SelectedDoorID.Remove("0");
                    isAllChecked = false;
                    break;
                }
            }

            if (isAllChecked && !allCheckboxIsChecked)
            {
                ((NCheckBox)((NContentHolder)table.Body.Rows[0].Cells[0]).Content).Checked = true;
                viewModel.SelectedDoorID.Add("0");
            }
        }

        private void SelectAllCheckboxes()
        {
            // Only unchecked boxes are changed and added, so ids that are already selected are not
            // added a second time.
            foreach (CTableRow currentCheckbox in table.Body.Rows)
            {
                var checkbox = (NCheckBox)((NContentHolder)currentCheckbox.Cells[0]).Content;
                if (!checkbox.Checked)
                {
                    checkbox.Checked = true;
                    viewModel.SelectedDoorID.Add(checkbox.Tag.ToString());
                }
            }
        }

        private void DeselectAllCheckboxes()
        {
            // Clears every visible row, including the select-all row, and removes each tag from
            // the selection; List.Remove does nothing for an id that is not present.
            foreach (CTableRow currentCheckbox in table.Body.Rows)
            {
                var checkbox = (NCheckBox)((NContentHolder)currentCheckbox.Cells[0]).Content;
                checkbox.Checked = false;
                viewModel.SelectedDoorID.Remove(checkbox.Tag.ToString());
            }
        }
    }

    public class AddDoorGroupViewModel : ViewModelBase
    {
        /// <summary>
        /// Shared between the view's handlers and Save as the single record of checked ids; it may
        /// include "0" while select-all is checked.
        /// </summary>
        public List<string> SelectedDoorID;
        public DoorGroupModel DoorGroupModel;

        public AddDoorGroupViewModel(int parentId)
        {
            SelectedDoorID = new List<string>();
            DoorGroupModel = new DoorGroupModel();

            DoorGroupModel.GatewaySiteId = parentId.ToString();
            // New groups are created with AllValid set to "0" and start with an empty item list
            // that Save fills.
            DoorGroupModel.AllValid = "0";
            DoorGroupModel.DoorGroupItems = new List<DoorGroupItemModel>();
        }

        public IEnumerable<DoorFieldModel> DoorListModel
        {
            get => GetProperty<IEnumerable<DoorFieldModel>>(nameof(DoorListModel));
            set => SetProperty(value, nameof(DoorListModel));
        }

        public string PrimaryName
        {
            get => GetProperty<string>(nameof(PrimaryName));
            set
            {
                SetProperty(value, nameof(PrimaryName));
                // Mirrors the bound name into the model that SaveDoorGroupAsync sends, keeping the
                // two in step on every edit.
                DoorGroupModel.PrimaryName = value;
            }
        }

        public string SecondaryName
        {
            get => GetProperty<string>(nameof(SecondaryName));
            set
            {
                SetProperty(value, nameof(SecondaryName));
                DoorGroupModel.SecondaryName = value;
            }
        }

        public async Task<bool> SaveDoorGroupAsync(CancellationToken cancellationToken = default)
        {
            // Any exception from the service, including cancellation, reaches the caller, and Save
            // shows it to the user.
            await ApplicationContext.DoorService.AddAsync(this.DoorGroupModel, cancellationToken);
            return true;
        }
    }

    public class DoorGroupValidator : AbstractValidator<AddDoorGroupViewModel>
    {
        public DoorGroupValidator()
        {
            // PrimaryName is the only required field; SecondaryName and the door selection are not
            // checked, so a group with no doors can be submitted.
            RuleFor(model => model.PrimaryName).NotEmpty().WithMessage(SR.MandatoryField);
        }
    }
}
