/*
 * A modal picker that lists action-scheduler components and lets the user mark up to eight of
 * them. Show builds the view and wraps it in a modal native window whose OK button becomes the
 * Select button. It then binds view-model properties to the controls and opens the window, and
 * Created loads the view model and fills the list. The selection lives in the view model's
 * SelectedComponentList and is mirrored by the ActionSchedulerSelectedDevice and
 * ActionSchedulerUnselectedComponent user classes on each item. Those are changed by the Selected
 * event, by MouseUp and, with Shift held, only by adding. The search box hides or shows existing
 * items and never rebuilds the list.
 */
using System;
using System.Linq;
using System.Threading;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.AutoComplete;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.NativeWindow;

namespace Renvenor.Entrapass.Web.UI.Operation.ActionScheduler.ComponentWindow
{
    public class ComponentWindowView : WindowViewBase
    {
        private ActionSchedulerComponentViewModel viewModel;
        /// <summary>
        /// True while unselected items are disabled because the eight-item cap was reached; it
        /// tells SetSelectedComponentText to re-enable them once the count drops below eight.
        /// </summary>
        private bool hasBeenDisabled;
        /// <summary>
        /// Set by Selection_Selected and cleared by the next MouseUp, so a click already handled as
        /// a selection is not toggled a second time by ComponentListBox_MouseUp.
        /// </summary>
        private bool selectionChanging;

        /// <summary>
        /// Follows the Shift key through KeyDown and KeyUp on the list box; while it is true, a
        /// selection can only add an item and never removes one.
        /// </summary>
        private bool shiftPressed;

        // Controls
        private NStackPanel mainPanel;
        private NStackPanel headerPanel;
        private NStackPanel labelPanel;
        private AutoCompleteControl autoCompleteControl;
        private CListBox componentListBox;
        private NLabel remainingComponentLabel;
        private CH4Label noComponentsLabel;
        private CH4Label noResultsFoundLabel;
        /// <summary>
        /// Not created here: Show assigns the window's OK button to this field before calling
        /// InitializeBindings, which binds its Enabled state.
        /// </summary>
        private NButton SelectButton;

        public ComponentWindowView(ActionSchedulerComponentViewModel viewModel) : base(
            ViewNameHelper.CreateViewName(
                ViewTopSection.Operation,
                ViewSubSection.ActionScheduler,
                ViewOperation.Choose))
        {
            this.viewModel = viewModel;
            Title = Renvenor.Entrapass.Web.UI.Resources.SR.SelectComponent;

            // Controls are built in the constructor, but bindings are set up later by Show, once
            // SelectButton exists.
            InitializeComponents();
        }

        /// <summary>
        /// Must run after SelectButton has been assigned, since the last binding targets it; every
        /// binding here is one-way, from view model to control.
        /// </summary>
        private void InitializeBindings()
        {
            Binding(viewModel, m => m.SelectedDeviceCountText)
                .On(remainingComponentLabel, t => t.Text).OneWay();

            Binding(viewModel, vm => vm.ListBoxVisibility)
                .On(componentListBox, t => t.Visibility).OneWay();

            Binding(viewModel, vm => vm.NoResultsFoundVisibility)
                .On(noResultsFoundLabel, t => t.Visibility).OneWay();

            Binding(viewModel, vm => vm.NoComponentsVisibility)
                .On(noComponentsLabel, t => t.Visibility).OneWay();

            Binding(viewModel, vm => vm.EnableSelectedDeviceCountPanel)
                .On(headerPanel, t => t.Enabled).OneWay();

            Binding(viewModel, vm => vm.EnableSelectButton)
                .On(SelectButton, t => t.Enabled).OneWay();
        }

        /// <summary>
        /// Loads the view model, then fills the list and the count label from the loaded data; a
        /// cancelled load is swallowed, and the list stays unfilled.
        /// </summary>
        public override async void Created()
        {
            try
            {
                IsBusy = true;
                await viewModel.LoadAsync(CancellationToken);
                // LoadListBox reads ComponentList and SelectedComponentList, so it has to follow
                // LoadAsync.
                LoadListBox();
                SetSelectedComponentText();
                IsBusy = false;
            }
            catch (OperationCanceledException)
            {
                // Do nothing
            }
        }

        protected override NWidget GetContentWidget()
        {
            return mainPanel;
        }

        private void LoadListBox()
        {
            // Each component becomes one item whose Tag holds the model, so the handlers can read
            // Id and Restricted back from the item; restricted components are added disabled.
            foreach (ActionSchedulerComponentModel component in viewModel.ComponentList)
            {
                NListBoxItem listItem = new NListBoxItem(component.Description)
                {
                    Tag = component,
                    Enabled = !component.Restricted
                };
                componentListBox.Items.Add(listItem);

                // Highlight the selected cells
                if (viewModel.SelectedComponentList != null &&
                    viewModel.SelectedComponentList.FirstOrDefault(q => q.Id == component.Id) != null)
                {
                    listItem.AddUserClass("ActionSchedulerSelectedDevice");
                }
            }

            // With no components, the list box is hidden, the no-components message is shown, and
            // both OK and the count label are disabled.
            if (componentListBox.Items.Count == 0)
            {
                componentListBox.Visibility = ENVisibility.Collapsed;
                viewModel.NoComponentsVisibility = ENVisibility.Visible;
                NativeWindowViewModel.Footer.OkCancel.OkButton.Enabled = false;
                remainingComponentLabel.Enabled = false;
            }

            // A non-empty preselection enables OK right away, before the user clicks anything.
            if (viewModel.SelectedComponentList.Any())
            {
                NativeWindowViewModel.Footer.OkCancel.OkButton.Enabled = true;
            }
        }

        /// <summary>
        /// Filters in place: each item's label text is checked against the typed text with
        /// ContainsIgnore, matching items are shown and the others collapsed. AnyVisible ends true
        /// only if at least one shown item's text does not contain the no-results text.
        /// </summary>
        private void AutoCompleteControl_TextBoxChanged(object sender, AutoCompleteEventArgs e)
        {
            const bool notEmpty = true;
            viewModel.AnyVisible = false;
            for (int i = 0; i < componentListBox.Items.Count; i++)
            {
                NLabel currentLabel = (NLabel)componentListBox.Items[i].Content;

                if (currentLabel.Text.ContainsIgnore(e.AutoSearchBoxText))
                {
                    componentListBox.Items[i].Visibility = ENVisibility.Visible;
                    if (!currentLabel.Text.ContainsIgnore(Renvenor.Entrapass.Web.UI.Resources.SR.NoResultsFound))
                    {
                        // The OR-assignment keeps AnyVisible true once any item has set it during
                        // this pass.
                        viewModel.AnyVisible |= notEmpty;
                    }
                }
                else
                {
                    componentListBox.Items[i].Visibility = ENVisibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// With fewer than eight selected, a Shift selection adds the item if its Id is not listed
        /// yet, and a plain selection toggles the item according to its current user class. Once
        /// eight or more are listed, any selected item is forced back to unselected and removed by
        /// Id, so the count cannot grow past eight.
        /// </summary>
        private void Selection_Selected(NSelectEventArgs<NListBoxItem> arg)
        {
            // Tells the MouseUp that follows not to toggle this item again.
            selectionChanging = true;
            if (viewModel.SelectedComponentList.Count < 8)
            {
                // Allow the user to select multiple cells by pressing shift
                if (shiftPressed)
                {
                    if (!viewModel.SelectedComponentList.Any(q => q.Id ==
                            ((ActionSchedulerComponentModel)arg.Item.Tag).Id))
                    {
                        arg.Item.RemoveUserClass("ActionSchedulerUnselectedComponent");
                        arg.Item.AddUserClass("ActionSchedulerSelectedDevice");
                        viewModel.SelectedComponentList.Add((ActionSchedulerComponentModel)arg.Item.Tag);
                    }
                }
                else if (arg.Item.HasUserClass("ActionSchedulerSelectedDevice"))
                {
                    arg.Item.RemoveUserClass("ActionSchedulerSelectedDevice");
                    arg.Item.AddUserClass("ActionSchedulerUnselectedComponent");
                    viewModel.SelectedComponentList.Remove(viewModel.SelectedComponentList.FirstOrDefault(q => q.Id ==
                        ((ActionSchedulerComponentModel)arg.Item.Tag).Id));
                }
                else
                {
                    arg.Item.RemoveUserClass("ActionSchedulerUnselectedComponent");
                    arg.Item.AddUserClass("ActionSchedulerSelectedDevice");
                    viewModel.SelectedComponentList.Add((ActionSchedulerComponentModel)arg.Item.Tag);
                }
            }
            else
            {
                arg.Item.RemoveUserClass("ActionSchedulerSelectedDevice");
                arg.Item.AddUserClass("ActionSchedulerUnselectedComponent");
                viewModel.SelectedComponentList.Remove(viewModel.SelectedComponentList
                    .FirstOrDefault(q => q.Id == ((ActionSchedulerComponentModel)arg.Item.Tag).Id));
            }
            // Refreshing the text also applies or lifts the disable-at-eight rule, and OK is
            // enabled only while something is selected.
            SetSelectedComponentText();
            NativeWindowViewModel.Footer.OkCancel.OkButton.Enabled = viewModel.SelectedComponentList.Any();
        }

        /// <summary>
        /// Acts only when no Selected event ran since the last MouseUp, toggling the enabled item
        /// whose label was clicked; disabled items are left unchanged.
        /// </summary>
        private void ComponentListBox_MouseUp(NMouseButtonEventArgs arg)
        {
            if (!selectionChanging)
            {
                // A click that does not land on a label changes nothing, but the flag below is
                // still reset.
                if (arg.TargetNode is NLabel label)
                {
                    // The clicked label's parent node is taken to be the list item.
                    NListBoxItem item = (NListBoxItem)label.ParentNode;

                    if (item.HasUserClass("ActionSchedulerSelectedDevice") && item.Enabled)
                    {
                        item.RemoveUserClass("ActionSchedulerSelectedDevice");
                        item.AddUserClass("ActionSchedulerUnselectedComponent");
                        viewModel.SelectedComponentList.Remove(viewModel.SelectedComponentList
                            .FirstOrDefault(q => q.Id == ((ActionSchedulerComponentModel)item.Tag).Id));
                    }
                    else if (item.Enabled)
                    {
                        item.RemoveUserClass("ActionSchedulerUnselectedComponent");
                        item.AddUserClass("ActionSchedulerSelectedDevice");
                        viewModel.SelectedComponentList.Add((ActionSchedulerComponentModel)item.Tag);
                    }
                    SetSelectedComponentText();
                }
            }

            // Cleared on every MouseUp, so the next click is judged on its own.
            selectionChanging = false;
            NativeWindowViewModel.Footer.OkCancel.OkButton.Enabled = viewModel.SelectedComponentList.Any();
        }

        private void ComponentListBox_KeyUp(NKeyEventArgs arg)
        {
            if (arg.Key.Code == ENKeyCode.Shift)
            {
                shiftPressed = false;
            }
        }

        private void ComponentListBox_KeyDown(NKeyEventArgs arg)
        {
            if (arg.Key.Code == ENKeyCode.Shift)
            {
                shiftPressed = true;
            }
        }

        /// <summary>
        /// Zero and one use their own strings, and any other count is formatted into
        /// NumberOfSelectedComponents. For example, three selected gives that string with 3. At
        /// exactly eight the label is styled and the unselected items are disabled; going from
        /// eight back to seven re-enables them through hasBeenDisabled.
        /// </summary>
        private void SetSelectedComponentText()
        {
            // The maximum style is always removed first and added back only at exactly eight.
            remainingComponentLabel.RemoveUserClass("ActionSchedulerMaximumLabel");

            if (viewModel.SelectedComponentList.Count == 0)
            {
                remainingComponentLabel.Text = Renvenor.Entrapass.Web.UI.Resources.SR.ZeroNumberOfSelectedComponents;
            }
            else if (viewModel.SelectedComponentList.Count == 8)
            {
                remainingComponentLabel.Text = string.Format(Renvenor.Entrapass.Web.UI.Resources.SR.NumberOfSelectedComponents, 8);
                remainingComponentLabel.AddUserClass("ActionSchedulerMaximumLabel");
                DisableAllUnselectedItems();
            }
            else
            {
                // Display the selected components label
                if (viewModel.SelectedComponentList.Count == 1)
                {
                    remainingComponentLabel.Text = Renvenor.Entrapass.Web.UI.Resources.SR.OneNumberOfSelectedComponents;
                }
                else
                {
                    remainingComponentLabel.Text = string.Format(Renvenor.Entrapass.Web.UI.Resources.SR.NumberOfSelectedComponents,
                        viewModel.SelectedComponentList.Count);
                }

                if (hasBeenDisabled)
                {
                    // This enables every item except restricted ones, which stay disabled as when
                    // the list was loaded.
                    EnableAllComponentItems();
                }
            }
        }

        /// <summary>
        /// Disables every item not marked as selected, including items hidden by the search filter.
        /// </summary>
        private void DisableAllUnselectedItems()
        {
            for (int i = 0; i < componentListBox.Items.Count; i++)
            {
                if (!componentListBox.Items[i].HasUserClass("ActionSchedulerSelectedDevice"))
                {
                    componentListBox.Items[i].Enabled = false;
                }
            }
            hasBeenDisabled = true;
        }

        /// <summary>
        /// Restores Enabled from each model's Restricted flag rather than setting every item to
        /// true.
        /// </summary>
        private void EnableAllComponentItems()
        {
            for (int i = 0; i < componentListBox.Items.Count; i++)
            {
                componentListBox.Items[i].Enabled = !((ActionSchedulerComponentModel)componentListBox.Items[i].Tag).Restricted;
            }
            hasBeenDisabled = false;
        }

        /// <summary>
        /// Creates the view through ViewManager, puts it in a modal 426 by 600 OK/Cancel window,
        /// relabels OK as Select, then binds and shows the window; the value returned is the
        /// window's WindowResult.
        /// </summary>
        public static ENWindowResult Show(ActionSchedulerComponentViewModel viewModel)
        {
            // Manually Create View!
            ComponentWindowView view = ViewManager.Create(() => new ComponentWindowView(viewModel));

            NativeWindowViewModel windowViewModel = new NativeWindowViewModel(view)
            {
                Modal = true,
                OkCancel = true,
                Width = 426,
                Height = 600
            };
            windowViewModel.Footer.OkCancel.OkButton.Content = new NLabel(Renvenor.Entrapass.Web.UI.Resources.SR.Select);
            // This assignment must come before InitializeBindings, which binds this button's
            // Enabled state to EnableSelectButton.
            view.SelectButton = windowViewModel.Footer.OkCancel.OkButton;

            view.InitializeBindings();
            ApplicationContext.Current.WindowManager.Show(windowViewModel);

            return view.NativeWindowViewModel.WindowResult;
        }

        /// <summary>
        /// Builds the layout from top to bottom: count header, search box, list box, then the two
        /// message labels, with the stack's fill and fit modes set to the last child.
        /// </summary>
        private void InitializeComponents()
        {
            mainPanel = new NStackPanel();
            mainPanel.UserClass = "ActionSchedulerComponentWindowContainer";
            mainPanel.FillMode = ENStackFillMode.Last;
            mainPanel.FitMode = ENStackFitMode.Last;

            this.headerPanel = new NStackPanel();
            this.remainingComponentLabel = new NLabel();
            this.noComponentsLabel = new CH4Label(Renvenor.Entrapass.Web.UI.Resources.SR.ThereAreNoComponentsInTheSystem)
            {
                TextWrapMode = Nevron.Nov.Graphics.ENTextWrapMode.Truncate,
                TextAlignment = Nevron.Nov.UI.ENContentAlignment.MiddleLeft
            };
            this.noResultsFoundLabel = new CH4Label(Renvenor.Entrapass.Web.UI.Resources.SR.NoResultsFound)
            {
                TextWrapMode = Nevron.Nov.Graphics.ENTextWrapMode.Truncate,
                TextAlignment = Nevron.Nov.UI.ENContentAlignment.MiddleLeft
            };

            this.headerPanel.Add(this.remainingComponentLabel);

            this.autoCompleteControl = CreateControl(() =>
                    new AutoCompleteControl(null, null, Renvenor.Entrapass.Web.UI.Resources.SR.SearchHint));
            this.autoCompleteControl.GetWidget().AddUserClass("ActionSchedulerSearchBoxWindow");
            this.autoCompleteControl.AutoSearchType = AutoSearchOption.OnTyping;
            this.autoCompleteControl.FilterChanged += AutoCompleteControl_TextBoxChanged;

            this.componentListBox = new CListBox
            {
                VScrollMode = ENScrollMode.Always,
                UserClass = "ActionSchedulerWindowListBox"
            };
            // The effective selection is kept in the view model's SelectedComponentList, not in
            // the list box's Selection.
            this.componentListBox.Selection.Mode = ENSelectionMode.Multiple;
            this.componentListBox.MouseUp += ComponentListBox_MouseUp;
            this.componentListBox.Selection.Selected += Selection_Selected;
            this.componentListBox.KeyUp += ComponentListBox_KeyUp;
            this.componentListBox.KeyDown += ComponentListBox_KeyDown;

            this.labelPanel = new NStackPanel
            {
                FillMode = ENStackFillMode.First,
                FitMode = ENStackFitMode.Last
            };
            this.labelPanel.Add(this.noComponentsLabel);
            this.labelPanel.Add(this.noResultsFoundLabel);

            // Panel
            this.mainPanel.Add(this.headerPanel);
            this.mainPanel.Add(autoCompleteControl);
            this.mainPanel.Add(this.componentListBox);
            this.mainPanel.Add(this.labelPanel);
        }
    }
}
