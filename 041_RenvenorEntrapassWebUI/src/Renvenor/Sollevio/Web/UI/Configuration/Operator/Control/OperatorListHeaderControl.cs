/*
 * Builds the header above the operator list: a view-mode toggle and Add button on the first row,
 * then a search box, search-field drop-down, clear-filters button, and Edit/Delete buttons on the
 * second row. Button clicks are turned into commands that delete the selected operator, open the
 * operator detail view, or switch between grid and table display. Text and field changes both feed
 * the view model's ApplyFilter, together with the field drop-down's selected tag. They also keep
 * the view model's ClearFiltersEnabled flag current, and a binding mirrors that flag onto the
 * clear button. GetWidget returns the outer panel that holds both rows.
 */
using System;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.AutoComplete;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Configuration.Operator.Control
{
    public class OperatorListHeaderControl : ControlBase
    {
        /// <summary>
        /// Shared with every binding and command below; filtering, selection, delete and the rights
        /// checks all go through it.
        /// </summary>
        private OperatorViewModel viewModel;
        private AutoCompleteControl searchTextBox;
        private NLabel inLabel;
        private NComboBox fieldsDropDown;
        private NButton currentSelectedViewButton;
        private CImageSecondaryButton gridViewButton;
        private CImageSecondaryButton tableListViewButton;
        private CImageButton addButton;
        private CImageSecondaryButton editButton;
        private CImageSecondaryButton deleteButton;
        private NStackPanel mainPanel;
        private NStackPanel headerPanel;
        private NStackPanel firstRowStackPanel;
        private NStackPanel secondRowStackPanel;
        private NStackPanel secondRowRightSidePanel;
        private CImageSecondaryButton clearAllFilter;

        /// <summary>
        /// Widgets must exist before bindings and commands attach to them. SetActiveButtonView runs
        /// last so the highlighted toggle matches the view model's PageViewMode instead of the
        /// default set in InitializeComponents.
        /// </summary>
        public OperatorListHeaderControl(OperatorViewModel viewModel)
        {
            this.viewModel = viewModel;

            this.InitializeComponents();
            this.InitializeBindings();
            this.InitializeCommands();
            this.SetActiveButtonView();
        }

        private void InitializeCommands()
        {
            this.Command(this.viewModel, m => (Action)(async () =>
            {
                // Operators with a non-empty LdapUniqueId only get a warning; the confirmation and
                // delete path is reached only when that id is null or empty.
                if (string.IsNullOrEmpty(this.viewModel.SelectedOperator.Model.LdapUniqueId))
                {
                    if (ApplicationContext.Current.WindowManager.ShowDeleteConfirmation(
                         null, SR.DeleteOperatorTitle, SR.DeleteOperatorConfirmation).WindowResult == ENWindowResult.OK)
                    {
                        if (this.viewModel.SelectedOperator != null)
                        {
                            // Uses the control's CancellationToken. View.Resume with OK runs only
                            // after the awaited delete returns.
                            await m.DeleteOperatorAsync(this.CancellationToken);
                            // Resumes the view with OK only after the delete has completed.
                            this.View.Resume(ENWindowResult.OK);
                        }
                    }
                }
                else
                {
                    ApplicationContext.Current.WindowManager.ShowWarning(SR.LDAPOperator, SR.DeleteLdapOperatorConfirmation);
                }
            })).ClickOn(this.deleteButton, false);

            this.Command(() =>
            {
                // Add opens a detail view without an id, while Edit below passes the selected
                // operator's Id.
                OperatorDetailView view = new OperatorDetailView();
                this.View.Navigation.PushView(() => view);
            }).ClickOn(this.addButton, true);

            this.Command(() =>
            {
                OperatorDetailView view = new OperatorDetailView(this.viewModel.SelectedOperator.Model.Id);
                this.View.Navigation.PushView(() => view);
            }).ClickOn(this.editButton, true);

            // After either toggle command succeeds, SetActiveButtonView re-reads PageViewMode and
            // moves the Active class to the matching button.
            this.Command(() => this.viewModel.ShowTable = true)
                .ClickOn(this.tableListViewButton, true)
                .ContinueWith(() => this.SetActiveButtonView(), ExecutionMode.OnSuccess);

            this.Command(() => this.viewModel.ShowTable = false)
                .ClickOn(this.gridViewButton, true)
                .ContinueWith(() => this.SetActiveButtonView(), ExecutionMode.OnSuccess);
        }

        private void InitializeBindings()
        {
            // Edit and Delete are shown only while an operator is selected. Their Enabled state is
            // set separately from operator rights, so a button can be visible yet disabled.
            this.Binding(this.viewModel, m => m.IsOperatorSelected)
                .On(this.deleteButton, p => p.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            this.Binding(this.viewModel, m => m.IsOperatorSelected)
                .On(this.editButton, p => p.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            // The filter handlers set ClearFiltersEnabled on the view model, not on the button;
            // this one-way binding carries the value to the button.
            this.Binding(this.viewModel, m => m.ClearFiltersEnabled)
                  .On(this.clearAllFilter, p => p.Enabled)
                  .OneWay();

            this.searchTextBox.FilterChanged += this.SearchTextBox_FilterChanged;

            // A non-first field counts as an active filter even with empty text. Example: choosing
            // Email (index 2) with an empty box enables Clear but applies no filter. Going back to
            // index 0 clears the flag only if the text is also empty, and the filter is re-run
            // only when there is text to search with the new field.
            this.fieldsDropDown.SelectedIndexChanged += (args) =>
            {
                if ((int)args.NewValue != 0)
                {
                    this.viewModel.ClearFiltersEnabled = true;
                }
                else
                {
                    if (string.IsNullOrEmpty(this.searchTextBox.SearchText))
                    {
                        this.viewModel.ClearFiltersEnabled = false;
                    }
                }

                if (string.IsNullOrEmpty(this.searchTextBox.SearchText) == false)
                {
                    this.ApplyFilter();
                }
            };
        }

        /// <inheritdoc />
        public override NWidget GetWidget()
        {
            return this.mainPanel;
        }

        /// <summary>
        /// Both "selected" and "Active" are removed from both buttons before one gets "Active". Any
        /// PageViewMode other than GridView or TableView leaves neither highlighted.
        /// </summary>
        private void SetActiveButtonView()
        {
            this.gridViewButton.RemoveUserClass("selected");
            this.gridViewButton.RemoveUserClass("Active");
            this.tableListViewButton.RemoveUserClass("selected");
            this.tableListViewButton.RemoveUserClass("Active");
            switch (this.viewModel.PageViewMode)
            {
                case PageViewMode.GridView:
                    this.gridViewButton.AddUserClass("Active");
                    break;
                case PageViewMode.TableView:
                    this.tableListViewButton.AddUserClass("Active");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The flag is true when the box has text or a non-first field is chosen. The filter is
        /// applied with the event's text even when it is empty, which restores the unfiltered
        /// result.
        /// </summary>
        private void SearchTextBox_FilterChanged(object sender, AutoCompleteEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.AutoSearchBoxText))
            {
                this.viewModel.ClearFiltersEnabled = true;
            }
            else
            {
                if (this.fieldsDropDown.SelectedIndex != 0)
                {
                    this.viewModel.ClearFiltersEnabled = true;
                }
                else
                {
                    this.viewModel.ClearFiltersEnabled = false;
                }
            }

            this.ApplyFilter(e.AutoSearchBoxText);
        }

        /// <summary>
        /// Auto search is set to Disabled while the text is emptied, then set back to Delayed, the
        /// mode given at creation. Resetting the drop-down to index 0 fires its
        /// SelectedIndexChanged handler; with the text now empty, that handler clears the flag and
        /// applies nothing.
        /// </summary>
        private void ClearAllFilter_Click(NEventArgs arg)
        {
            this.searchTextBox.AutoSearchType = AutoSearchOption.Disabled;
            this.searchTextBox.SearchText = string.Empty;
            this.viewModel.ClearFiltersEnabled = false;
            if (this.fieldsDropDown.SelectedIndex > 0)
            {
                this.fieldsDropDown.SelectedIndex = 0;
            }

            this.searchTextBox.AutoSearchType = AutoSearchOption.Delayed;
            // The full master list is put back before ApplyFilter runs with empty text and the
            // first field.
            this.viewModel.OperatorList = this.viewModel.MasterOperatorList;
            this.viewModel.OperatorErrorMessage();
            this.ApplyFilter();
        }

        /// <summary>
        /// The field argument is the selected item's Tag, an OperatorSearchField value, as a
        /// string. SelectedItem is set from index 0 at creation.
        /// </summary>
        public void ApplyFilter(string searchText)
        {
            this.viewModel.ApplyFilter(searchText, this.fieldsDropDown.SelectedItem.Tag.ToString());
        }

        /// <summary>
        /// Same as the overload above, but reads the text currently in the search box instead of an
        /// event's text.
        /// </summary>
        public void ApplyFilter()
        {
            this.viewModel.ApplyFilter(this.searchTextBox.SearchText, this.fieldsDropDown.SelectedItem.Tag.ToString());
        }

        private void InitializeComponents()
        {
            this.mainPanel = new NStackPanel()
            {
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                UserClass = "OperatorHeaderContainer",
                BackgroundFill = new NColorFill(NColor.White),
            };

            this.searchTextBox = this.CreateControl(() => new AutoCompleteControl(new AutoCompleteSuggestionsModel[0], new NWidgetFactory<AutoCompleteSuggestionsModel>(), SR.SearchHint));
            this.searchTextBox.GetWidget().VerticalPlacement = ENVerticalPlacement.Bottom;
            this.searchTextBox.AutoSearchType = AutoSearchOption.Delayed;
            this.inLabel = new NLabel(SR.In);

            this.fieldsDropDown = new NComboBox() { VerticalPlacement = ENVerticalPlacement.Bottom };
            this.fieldsDropDown.Items.Add(new NComboBoxItem(SR.OperatorName) { Tag = OperatorSearchField.Description });
            this.fieldsDropDown.Items.Add(new NComboBoxItem(SR.LoginName) { Tag = OperatorSearchField.OperatorLoginName });
            this.fieldsDropDown.Items.Add(new NComboBoxItem(SR.Email) { Tag = OperatorSearchField.Email });
            // Index 0, the name field, is the default; the filter handlers treat any other index
            // as an active filter.
            this.fieldsDropDown.SelectedIndex = 0;

            this.firstRowStackPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalSpacing = 8,
            };

            this.headerPanel = new NStackPanel()
            {
                UserClass = "ViewModePanel",
                Direction = ENHVDirection.LeftToRight,
                VerticalPlacement = ENVerticalPlacement.Center,
                HorizontalSpacing = 5,
            };

            this.gridViewButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.GridView, string.Empty);
            this.tableListViewButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.TableView, string.Empty);
            this.gridViewButton.Margins = new NMargins(0, 2.5);
            this.tableListViewButton.Margins = new NMargins(0, 2.5);
            this.currentSelectedViewButton = this.gridViewButton;
            this.gridViewButton.AddUserClass("Active");

            this.addButton = CImageButton.CreateButton<CImageButton>(ButtonActionType.Add);
            this.addButton.Margins = new NMargins(17, 0, 0, 0);
            // Add, Edit and Delete are each enabled once, here at construction, from their flag in
            // the current operator's OperatorRight.
            this.addButton.Enabled = this.viewModel.Operator.OperatorRight.HasFlag(AccessExtendedRights.Add);

            this.headerPanel.Add(this.gridViewButton);
            this.headerPanel.Add(this.tableListViewButton);
            this.headerPanel.Add(this.addButton);

            this.firstRowStackPanel.Add(this.headerPanel);

            // Fixed at 58 units high. FillMode Last lets the last child, the right-side
            // Edit/Delete panel, take the remaining width.
            this.secondRowStackPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                Margins = new NMargins(0, 15, 0, 15),
                FillMode = ENStackFillMode.Last,
                HorizontalSpacing = 8,
                MinHeight = 58,
                MaxHeight = 58,
            };

            this.secondRowRightSidePanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Right,
                VerticalPlacement = ENVerticalPlacement.Center,
                FillMode = ENStackFillMode.Last,
                HorizontalSpacing = 11,
            };

            this.editButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Edit);
            this.editButton.Enabled = this.viewModel.Operator.OperatorRight.HasFlag(AccessExtendedRights.Update);
            this.deleteButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Delete);
            this.deleteButton.Enabled = this.viewModel.Operator.OperatorRight.HasFlag(AccessExtendedRights.Delete);
            this.secondRowRightSidePanel.Add(this.editButton);
            this.secondRowRightSidePanel.Add(this.deleteButton);

            this.clearAllFilter = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.ClearAllFilter);
            // Wired directly to Click, unlike the other buttons, which go through Command/ClickOn.
            this.clearAllFilter.Click += this.ClearAllFilter_Click;

            this.secondRowStackPanel.Add(this.searchTextBox);
            this.secondRowStackPanel.Add(this.inLabel);
            this.secondRowStackPanel.Add(this.fieldsDropDown);
            this.secondRowStackPanel.Add(this.clearAllFilter);
            this.secondRowStackPanel.Add(this.secondRowRightSidePanel);

            this.mainPanel.Add(this.firstRowStackPanel);
            this.mainPanel.Add(this.secondRowStackPanel);
        }
    }
}
