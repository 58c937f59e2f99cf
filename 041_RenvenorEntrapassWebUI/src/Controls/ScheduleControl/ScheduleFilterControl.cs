/*
 * Shows a searchable, single-selection list of schedules in a side bar, either for a door or for
 * an owner, and picks which entry starts selected. The constructors build the dock panel, the
 * search box and the list box, in that order, around a ScheduleViewModel that supplies the data.
 * LoadListBoxAsync refills the list and applies the selection rules. Typing in the search box
 * hides items that do not match, and swaps the list for a "no results" label when nothing is left.
 * List box selection and double-click are passed on through the SelectionChanged and
 * SelectionDoubleClick events.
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
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.UI.Controls.AutoComplete;
using Renvenor.Entrapass.Web.UI.Operation.Schedule;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls.ScheduleControl
{
    public class ScheduleFilterControl : ControlBase
    {
        private ScheduleViewModel viewModel;
        private NColor listBoxItemBackGroundColor;
        /// <summary>
        /// Set once a reload has reselected the previous schedule; on the next load it clears
        /// PreviousSelectedScheduleId, so the earlier choice is only restored once.
        /// </summary>
        private bool clearPreviousSelection = false;

        private NDockPanel mainPanel;
        private NStackPanel textBoxPanel;
        private CListBox scheduleListBox;
        private CH3Label noResultsLabel;
        private AutoCompleteControl autoCompleteControl;
        
        /// <summary>
        /// Builds its own view model from the previous selection and the extended flag.
        /// InitializeComponents must run before InitializeListBox, because the list box setup adds
        /// noResultsLabel to mainPanel.
        /// </summary>
        public ScheduleFilterControl(int previousSelectedScheduleId, NColor listBoxItemBackGroundColor,
            bool scrollContent = true, bool allowExtended = true)
        {
            this.viewModel = new ScheduleViewModel
            {
                AllowExtended = allowExtended,
                PreviousSelectedScheduleId = previousSelectedScheduleId
            };

            this.listBoxItemBackGroundColor = listBoxItemBackGroundColor;
            this.InitializeComponents();
            this.InitializeAutoCompleteBox();
            this.InitializeListBox();
        }

        /// <summary>
        /// Uses a view model supplied by the caller, so state such as OwnerId is shared with it,
        /// and gives list items a transparent background.
        /// </summary>
        public ScheduleFilterControl(ScheduleViewModel viewModel, bool scrollContent = true)
        {
            this.viewModel = viewModel;
            this.listBoxItemBackGroundColor = NColor.Transparent;
            this.InitializeComponents();
            this.InitializeAutoCompleteBox();
            this.InitializeListBox();
        }
        
        public event EventHandler<NSelectEventArgs<NListBoxItem>> SelectionChanged;
        public event EventHandler<NSelectEventArgs<NListBoxItem>> SelectionDoubleClick;
        
        /// <summary>
        /// Holds the arguments of the last Selected event, so a double-click can raise
        /// SelectionDoubleClick with the item that is already selected.
        /// </summary>
        private NSelectEventArgs<NListBoxItem> SelectedItem { get; set; }
        
        public int OwnerId
        {
            get => this.viewModel.OwnerId;
            set => this.viewModel.OwnerId = value;
        }

        public int? SelectedScheduleId { get; set; }
        private IEnumerable<ScheduleFieldModel> PreviousList { get; set; }
        private IEnumerable<ScheduleFieldModel> CurrentList { get; set; }
        /// <summary>
        /// False both before the first load and when the load returned no list.
        /// </summary>
        public bool AnySchedules => CurrentList?.Any() == true;
        
        public override NWidget GetWidget()
        {
            return this.mainPanel;
        }

        /// <summary>
        /// Selection is decided in this order: the previous or the caller's SelectedScheduleId
        /// while items are added, then viewModel.ScheduleId, then the door's unlock schedule looked
        /// up by doorId, and finally the first item. Each SingleSelect replaces the one before it,
        /// and an early return keeps whatever was chosen at that point.
        /// </summary>
        public async Task LoadListBoxAsync(CancellationToken cancellationToken, string doorId = null)
        {
            try
            {
                if (clearPreviousSelection)
                {
                    viewModel.PreviousSelectedScheduleId = null;
                }

                // The selection is cleared before the items, so the old selection is gone before
                // the list is rebuilt.
                this.scheduleListBox.Selection.DeselectAll();
                this.scheduleListBox.Items.Clear();

                if (viewModel.IsDoorSchedule)
                {
                    DoorModel doorModel;
                    
                    (doorModel, CurrentList)  = await viewModel.GetDoorScheduleListAsync(cancellationToken);
                    if (CurrentList != null)
                    {
                        // A door that does not allow extended schedules only offers schedules
                        // without that option. The door's unlock schedule and extended flag are
                        // then copied into the view model for the selection steps below.
                        if (doorModel.FkUnlockScheduleAllowExtended != true)
                        {
                            CurrentList = await viewModel.FilterNoExtendedSchedule(CurrentList, cancellationToken);
                        }
                    }

                    viewModel.ScheduleId = doorModel.FkUnlockSchedule ?? 0;
                    viewModel.AllowExtended = doorModel.FkUnlockScheduleAllowExtended == true;
                }
                else
                {
                    // Owner schedules are filtered by the view model's own AllowExtended instead
                    // of a door setting.
                    CurrentList = await viewModel.GetListOwnerAsync(cancellationToken);
                    if (CurrentList != null && !viewModel.AllowExtended)
                    {
                        CurrentList = await viewModel.FilterNoExtendedSchedule(CurrentList, cancellationToken);
                    }
                }

                // Items are sorted by description. Each item keeps its ScheduleFieldModel in Tag,
                // so it can be matched by Id later.
                foreach (ScheduleFieldModel schedule in (CurrentList ?? Enumerable.Empty<ScheduleFieldModel>()).OrderBy(s => s.Description))
                {
                    var listBoxItem = new NListBoxItem
                    {
                        Content = new NLabel(schedule.Description) { TextWrapMode = ENTextWrapMode.WrapAnywhere },
                        Tag = schedule,
                        UserId = viewModel.IsExtend.GetValueOrDefault().ToString(),
                        BackgroundFill = new NColorFill(listBoxItemBackGroundColor)
                    };
                    this.scheduleListBox.Items.Add(listBoxItem);

                    // If the same schedule matches both ids, only the previous-selection branch
                    // runs and sets clearPreviousSelection.
                    if (schedule.Id == viewModel.PreviousSelectedScheduleId &&
                        viewModel.PreviousSelectedScheduleId != null)
                    {
                        clearPreviousSelection = true;
                        this.scheduleListBox.Selection.SingleSelect(listBoxItem);
                    }
                    else if (schedule.Id == SelectedScheduleId && SelectedScheduleId != null)
                    {
                        this.scheduleListBox.Selection.SingleSelect(listBoxItem);
                    }
                }

                // A known schedule id wins over the earlier selections. If no item has that id,
                // the doorId lookup is skipped, because it needs ScheduleId to be 0, and the
                // first-item fallback runs instead.
                if (viewModel.ScheduleId != 0)
                {
                    for (int i = 0; i < scheduleListBox.Items.Count; i++)
                    {
                        if (((scheduleListBox.Items[i].Tag) as ScheduleFieldModel)?.Id == viewModel.ScheduleId)
                        {
                            this.scheduleListBox.Selection.SingleSelect(scheduleListBox.Items[i]);
                            return;
                        }
                    }
                }

                if (viewModel.ScheduleId == 0 && !string.IsNullOrEmpty(doorId))
                {
                    var scheduleText = string.Empty;

                    try
                    {
                        // The service returns key/value collections. The value used is the one for
                        // the unlock-schedule key, taken from the first collection that has that
                        // key.
                        var scheduleLookup = ApplicationContext.Current.DoorService.GetScheduleId(Constants.PKDATA + doorId, Constants.doorComponentId, Constants.keyFkUnlockSchedule, "0", Constants.physicalAddress);
                        await Task.WhenAll(scheduleLookup);
                        scheduleText = scheduleLookup.Result.ToList().Where(a => a.ContainsKey(Constants.keyFkUnlockSchedule)).FirstOrDefault().Where(a => a.Key == Constants.keyFkUnlockSchedule).Select(a => a.Value).LastOrDefault();
                    }
                    catch { return; }
                    // Neither an empty value nor the default schedule id selects anything, and
                    // both skip the first-item fallback.
                    if (scheduleText == string.Empty || scheduleText == Constants.DefaultScheduleId) { return; }

                    // The result is stored in the view model, so later loads go through the
                    // ScheduleId branch above.
                    viewModel.ScheduleId = Convert.ToInt32(scheduleText);

                    for (int i = 0; i < scheduleListBox.Items.Count; i++)
                    {
                        if (((scheduleListBox.Items[i].Tag) as ScheduleFieldModel)?.Id == viewModel.ScheduleId)
                        {
                            this.scheduleListBox.Selection.SingleSelect(scheduleListBox.Items[i]);
                            return;
                        }
                    }
                }

                // The fallback only runs when earlier steps selected nothing. For example, five
                // items with no matching id end up with the first item by description selected.
                if (scheduleListBox.Items.Count > 0 && scheduleListBox.Selection.SelectedCount == 0)
                {
                    this.scheduleListBox.Selection.SingleSelect(scheduleListBox.Items[0]);
                }
            }
            catch (OperationCanceledException)
            {
                // On cancellation, the main view is told to empty its selection, but only when no
                // site is selected in it.
                if (View is ScheduleMainView view && view.SitesComboBox.SelectedIndex == -1)
                {
                    view.EmptySelection();
                }
            }
        }

        #region Events

        /// <summary>
        /// Runs for each filter change. Matching items are shown and the rest collapsed. anyResult
        /// only counts matches whose text is not the "no results" text itself.
        /// </summary>
        private void AutoCompleteControl_TextBoxChanged(object sender, AutoCompleteEventArgs e)
        {
            bool isAnyMatch = true;
            bool anyResult = false;

            for (int i = 0; i < scheduleListBox.Items.Count; i++)
            {
                var label = (NLabel)scheduleListBox.Items[i].Content;
                if (label.Text.ContainsIgnore(e.AutoSearchBoxText))
                {
                    scheduleListBox.Items[i].Visibility = ENVisibility.Visible;
                    if (!label.Text.ContainsIgnore(SR.NoResultsFound))
                    {
                        anyResult |= isAnyMatch;
                    }
                }
                else
                {
                    scheduleListBox.Items[i].Visibility = ENVisibility.Collapsed;
                }
            }

            // An empty search always shows the list. Text that matches nothing hides the list and
            // shows the label docked in the same center area.
            if (!anyResult && !string.IsNullOrEmpty(e.AutoSearchBoxText))
            {
                scheduleListBox.Visibility = ENVisibility.Collapsed;
                noResultsLabel.Visibility = ENVisibility.Visible;
            }
            else
            {
                scheduleListBox.Visibility = ENVisibility.Visible;
                noResultsLabel.Visibility = ENVisibility.Collapsed;
            }
        }

        private void ScheduleListBoxSelection_Selected(NSelectEventArgs<NListBoxItem> arg)
        {
            SelectedItem = arg;
            SelectionChanged?.Invoke(this, arg);
        }
        
        /// <summary>
        /// Reacts only to a left double-click while an item is selected.
        /// </summary>
        private void ScheduleListBox_MouseDown(NMouseButtonEventArgs arg)
        {
            if (arg.Button == ENMouseButtons.Left &&
                arg.Clicks == 2 &&
                this.scheduleListBox.Selection.SelectedCount > 0)
            {
                SelectionDoubleClick?.Invoke(this, SelectedItem);
            }
        }

        #endregion
        
        public void ResetSearchField()
        {
            autoCompleteControl.SearchText = string.Empty;
        }

        private void InitializeComponents()
        {
            this.mainPanel = new NDockPanel
            {
                UserClass = "AutoCompleteSideBar"
            };

            this.noResultsLabel = new CH3Label(SR.NoResultsFound)
            {
                TextAlignment = ENContentAlignment.MiddleCenter
            };
            this.noResultsLabel.AddUserClass("Italic", false);
            this.noResultsLabel.Visibility = ENVisibility.Collapsed;
            this.noResultsLabel.VerticalPlacement = ENVerticalPlacement.Fit;
        }

        private void InitializeAutoCompleteBox()
        {
            autoCompleteControl = this.CreateControl(
                () => new AutoCompleteControl(null, null, SR.SearchHint));

            autoCompleteControl.AutoSearchType = AutoSearchOption.OnTyping;
            autoCompleteControl.FilterChanged += AutoCompleteControl_TextBoxChanged;
            textBoxPanel = new NStackPanel();

            // Docked at the top, so the list box and the no-results label added later share the
            // remaining center area.
            this.mainPanel.Add(autoCompleteControl, ENDockArea.Top);
        }

        private void InitializeListBox()
        {
            this.scheduleListBox = new CListBox
            {
                HScrollMode = ENScrollMode.Never,
                UserClass = "ListBoxSideBar",
            };

            this.scheduleListBox.Selection.Selected += ScheduleListBoxSelection_Selected;
            this.scheduleListBox.Items.MouseDown += ScheduleListBox_MouseDown;

            this.mainPanel.Add(this.scheduleListBox, ENDockArea.Center);
            this.mainPanel.Add(this.noResultsLabel, ENDockArea.Center);
        }
    }
}
