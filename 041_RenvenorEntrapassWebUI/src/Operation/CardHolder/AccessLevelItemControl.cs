/*
 * Builds and maintains one access-level row of the card holder editor for a single data root. The
 * row has a site label on the left, and on the right a main access level combo above an expandable
 * section for additional access levels (called secondary when IsGlobal is set) and door
 * exceptions. The constructor stores the context and builds the widget tree, which ends by filling
 * the header text and the combo lists. Whenever a selection changes, every combo's list is rebuilt
 * from the shared AllAccessLevels or AllDoors source, minus the ids chosen elsewhere in the row,
 * and each combo's own choice is restored by id. AllAccessLevels, AllDoors and AllSchedules start
 * empty, and the add buttons and section visibility are recomputed from their counts on every
 * refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nevron.Nov;
using Nevron.Nov.DataStructures;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Nevron.Nov.Xml;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Groups;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.Web.UI.Configuration;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ExpandCollapse;
using Renvenor.Entrapass.Web.UI.Resources;
using static Renvenor.Entrapass.Web.UI.Operation.CardHolder.CardHolderViewModel;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    using GatewayType = Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways.GatewayType;

    /// <summary>
    /// Row control exposed as an IAccessLevelItem; GetWidget hands back MainPanel as the element to
    /// place in a parent layout.
    /// </summary>
    public class AccessLevelItemControl : ControlBase, IAccessLevelItem
    {
        /// <summary>
        /// Cap on additional rows below the main combo outside global mode, giving five access
        /// level rows in total.
        /// </summary>
        public const int MaxAdditionalAccessLevels = 4;

        public NStackPanel MainPanel;
        public NStackPanel LeftPanel;
        public NStackPanel RightPanel;
        public NStackPanel DoorExceptionsPanel;
        public NStackPanel AddAdditionalAccessLevelButtonPanel;
        public NStackPanel AddDoorExceptionButtonPanel;
        public NStackPanel AdditionalContentPanel;
        public NStackPanel SecondaryAccessLevelPanel;
        private readonly CardHolderViewModel cardHolderViewModel;

        public CComboBox AccessLevelComboBox;
        public ExpandCollapseControl AdditionalExpandableControl;

        // Left Panel Labels
        public NLabel AdditionalAccessLevelLabel;
        public NLabel SiteNameLabel;

        // Additional Labels
        public NLabel DoorExceptionsLabel;
        public NLabel NoDoorsFoundLabel;
        public NLabel NoAdditionalAccessLevelFoundLabel;
        public NButton AddDoorExceptionButton;
        public NButton AddAdditionalAccessLevelButton;

        /// <summary>
        /// DataRoot must be assigned before InitializeComponents, because the site label is built
        /// from DataRoot.Description. AccessLevelLegacyDictionary is assigned only after
        /// initialization, so the refreshes run during construction cannot see it.
        /// </summary>
        public AccessLevelItemControl(CardHolderViewModel cardHolderViewModel, DataRootModel dataRoot, ConnectionFieldModel connection, SiteFieldModel site, Dictionary<int, bool> accessLevelLegacyDictionary) 
        { 
            this.cardHolderViewModel = cardHolderViewModel;
            DataRoot = dataRoot;
            Connection = connection;
            Site = site;

            InitializeComponents();

            AccessLevelLegacyDictionary = accessLevelLegacyDictionary; 
        }

        #region Properties
        public List<AdditionalAccessLevelItemViewModel> AdditionalAccessLevelList { get; set; }
        public List<IDoorExceptionItem> DoorExceptionsList { get; set; }
        public List<AccessLevelFieldModel> AllAccessLevels { get; set; }
        public List<ScheduleFieldModel> AllSchedules { get; set; }
        public List<DoorFieldModel> AllDoors { get; set; }
        public ConnectionFieldModel Connection { get; set; }
        public SiteFieldModel Site { get; set; }
        public DataRootModel DataRoot { get; set; }
        public IList<AccessLevelFieldModel> AvailableAccessLevels { get; set; }

        public bool IsGsi { get; set; }

        public bool IsGlobal { get; set; }

        public Dictionary<int, bool> AccessLevelLegacyDictionary { get; set; }

        public GatewayType GatewayType { get; set; }

        public bool IsLoaded { get; set; }

        /// <summary>
        /// Null only when the combo has no selection; the "select an access level" placeholder
        /// comes back as a model with Id 0, not as null.
        /// </summary>
        public AccessLevelFieldModel SelectedAccessLevel 
        {   
            get 
            {
                if (AccessLevelComboBox.SelectedIndex < 0)
                {
                    return null;
                }

                return (AccessLevelFieldModel)AccessLevelComboBox.SelectedItem.Tag;
            }
        }
        #endregion

        public override NWidget GetWidget()
        {
            return MainPanel;
        }

        #region Access Level Combobox
        /// <summary>
        /// Rebuilds the main combo from AvailableAccessLevels. Each item's Tag carries its
        /// AccessLevelFieldModel, which SelectedAccessLevel and GetAvailableAccessLevels cast back.
        /// Clearing the items drops the current selection, so callers must read it first.
        /// </summary>
        private void LoadAccessLevelComboBox()
        {
            if (AccessLevelComboBox.Items.Count > 0)
            {
                AccessLevelComboBox.Items.Clear();
            }

            foreach (AccessLevelFieldModel accessLevel in this.AvailableAccessLevels)
            {
                NComboBoxItem comboBoxItem = new(accessLevel.Description) { Tag = accessLevel };
                AccessLevelComboBox.Items.Add(comboBoxItem);
            }
        }

        /// <summary>
        /// The combo's own Tag, separate from the item tags, serves as a re-entrancy flag while the
        /// lists are rebuilt.
        /// </summary>
        private void AccessLevelComboBox_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            CComboBox combo = (CComboBox)arg.CurrentTargetNode;

            // Prevent recursion
            if (combo.Tag != null)
            {
                return;
            }

            try
            {
                // Set before refreshing, because RefreshAccessLevelLists reloads this combo and
                // sets its SelectedIndex. That would raise this event again and start a nested
                // refresh.
                combo.Tag = 1;
                RefreshAccessLevelLists();
            }
            finally
            {
                // Cleared in finally so that an exception during the refresh does not leave the
                // combo ignoring every later change.
                combo.Tag = null;
            }

            // IsLoaded starts false, so selections made while the row is being built and filled do
            // not flag the view as changed.
            if (this.IsLoaded)
            {
                this.View.IsDirty = true;
            }
        }
        #endregion

        #region Refresh Controls
        /// <summary>
        /// Builds the collapsed-section header from two counts joined by " - ". For example, 2
        /// additional levels and 0 door exceptions gives the AdditionalAccessLevelsDefined text
        /// formatted with "2", then " - ", then NoDoorExceptions. Counts of 1 and 0 use their own
        /// fixed strings.
        /// </summary>
        public void RefreshAdditionalInfoLabels()
        {
            string label = string.Empty;
            string oneDefinedAsString = IsGlobal ? SR.OneSecondaryAccessLevelDefined : SR.OneAdditionalAccessLevelDefined;
            string definedAsString = IsGlobal ? SR.SecondaryAccessLevelsDefined : SR.AdditionalAccessLevelsDefined;
            string noDefinedAsString = IsGlobal ? SR.NoSecondaryAccessLevel : SR.NoAdditionalAccessLevel;
            if (AdditionalAccessLevelList.Count == 1)
            {
                label = oneDefinedAsString;
            }
            else if (AdditionalAccessLevelList.Count > 1)
            {
                // The count is formatted with the invariant culture before going into the
                // localized template.
                label = string.Format(definedAsString, AdditionalAccessLevelList.Count.ToStringInvariant());
            }
            else
            {
                label = noDefinedAsString;
            }

            label = label + " - ";

            if (DoorExceptionsList.Count == 1)
            {
                label += SR.OneDoorExceptionDefined;
            }
            else if (DoorExceptionsList.Count > 1)
            {
                label += string.Format(SR.DoorExceptionsDefined, DoorExceptionsList.Count.ToStringInvariant());
            }
            else
            {
                label += SR.NoDoorExceptions;
            }

            // The header is replaced with a new label on each call, not updated in place.
            AdditionalExpandableControl.Header = new NLabel(label);

            // The section label is switched to the secondary wording only when IsGlobal is set;
            // otherwise it keeps its current text.
            if (IsGlobal)
            {
                this.AdditionalAccessLevelLabel.Text = SR.SecondaryAccessLevel;
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Returns the list for one combo: the Id 0 placeholder first, then every access level
        /// sorted by Description that no other combo in the row has taken. The combo's own
        /// selectedAccessLevel is kept. Example: with levels 1 A, 2 B and 3 C, main on 2 and one
        /// additional on 3, the main combo gets placeholder, A, B and the additional combo gets
        /// placeholder, A, C.
        /// </summary>
        public IList<AccessLevelFieldModel> GetAvailableAccessLevels(AccessLevelFieldModel selectedAccessLevel)
        {
            // Create a list of ids to not include in the available list
            List<int> idsToRemove = new List<int>();
            AccessLevelFieldModel accessLevel;

            // Main combo
            if (AccessLevelComboBox.SelectedItem != null)
            {
                accessLevel = (AccessLevelFieldModel)AccessLevelComboBox.SelectedItem.Tag;
                // Id 0 is the placeholder and must never hide anything.
                if (accessLevel.Id > 0)
                {
                    idsToRemove.Add(accessLevel.Id);
                }
            }

            // Secondary combos
            foreach (AdditionalAccessLevelItemViewModel additionalAccessLevel in AdditionalAccessLevelList)
            {
                accessLevel = additionalAccessLevel.SelectedAccessLevel;
                // A null selection makes the comparison false, so items with nothing chosen
                // exclude nothing.
                if (accessLevel?.Id > 0)
                {
                    idsToRemove.Add(accessLevel.Id);
                }
            }

            IList<AccessLevelFieldModel> comboBoxAccessLevelList = new List<AccessLevelFieldModel>{ new AccessLevelFieldModel{ Id = 0, Description = SR.SelectAnAccessLevel } };
            // Entries whose real Id is 0 are dropped so that they cannot duplicate the
            // placeholder.
            foreach (AccessLevelFieldModel accessLevelField in AllAccessLevels.Where(a => a.Id != 0 && ((selectedAccessLevel != null && a.Id == selectedAccessLevel.Id) || !idsToRemove.Any(i => i == a.Id))).OrderBy(i => i.Description))
            {
                comboBoxAccessLevelList.Add(accessLevelField);
            }

            return comboBoxAccessLevelList;
        }

        /// <summary>
        /// Door version of the same exclusion rule, used for each door exception combo. Outside
        /// global mode it also keeps only doors of the listed controller types.
        /// </summary>
        public NList<DoorFieldModel> GetAvailableDoors(DoorFieldModel selectedDoor)
        {
            // Create a list of ids to not include in the available list
            List<int> idsToRemove = new List<int>();
            DoorFieldModel doorToAdd;
            foreach (DoorExceptionViewHolder doorException in DoorExceptionsList)
            {
                if (doorException.DoorComboBox.SelectedItem != null)
                {
                    // Door combos are data bound, so the selected model is taken from the binding
                    // rather than from the item Tag.
                    doorToAdd = NNodeCollectionDataBinding<NComboBoxItemCollection, NComboBoxItem, DoorFieldModel>.GetDataBoundItem(doorException.DoorComboBox.SelectedItem);
                    idsToRemove.Add(doorToAdd.Id);
                }
            }

            NList<DoorFieldModel> comboBoxDoorList = new();
            comboBoxDoorList.Add(new DoorFieldModel() { Id = 0, Description = SR.SelectDoorEllipsis });

            foreach (DoorFieldModel doorField in AllDoors.Where(d => d.Id != 0 && ((selectedDoor != null && d.Id == selectedDoor.Id) || !idsToRemove.Any(i => i == d.Id))).OrderBy(i => i.Description))
            {
                if (IsGlobal)
                {
                    comboBoxDoorList.Add(doorField);
                }
                else
                {
                    // Only Analog, PG3000, PG8000, Octopus and Macro doors can be offered when the
                    // row is not global.
                    if (doorField.KtType is KTTypes.Analog or KTTypes.PG3000 or KTTypes.PG8000 or KTTypes.Octopus or KTTypes.Macro)
                    {
                        comboBoxDoorList.Add(doorField);
                    }
                }
            }

            return comboBoxDoorList;
        }

        /// <summary>
        /// Schedules are not excluded by other selections. The result is the Id 0 placeholder
        /// followed by all schedules sorted by Description.
        /// </summary>
        public NList<ScheduleFieldModel> GetScheduleList()
        {
            NList<ScheduleFieldModel> comboBoxDoorList = new();
            comboBoxDoorList.Add(new ScheduleFieldModel() { Id = 0, Description = SR.SelectScheduleEllipsis });

            foreach (ScheduleFieldModel scheduleField in AllSchedules.OrderBy(s => s.Description))
            {
                comboBoxDoorList.Add(scheduleField);
            }

            return comboBoxDoorList;
        }

        /// <summary>
        /// Re-filters the main combo and every additional combo against the current selections,
        /// then updates the visibility and enabled state of the additional section.
        /// </summary>
        public void RefreshAccessLevelLists()
        {
            AccessLevelFieldModel selectedAccessLevel = null;
            if (AccessLevelComboBox.SelectedItem != null)
            {
                selectedAccessLevel = (AccessLevelFieldModel)AccessLevelComboBox.SelectedItem.Tag;
            }
            // The id is captured before LoadAccessLevelComboBox clears the items. With nothing
            // selected it is 0, so the placeholder at index 0 gets selected.
            int selectedId = selectedAccessLevel?.Id ?? 0;

            this.AvailableAccessLevels = GetAvailableAccessLevels(selectedAccessLevel);
            LoadAccessLevelComboBox();
            // FindIndex gives -1 when the old id is no longer offered, which leaves the combo with
            // no selection.
            AccessLevelComboBox.SelectedIndex = AvailableAccessLevels.ToList().FindIndex(i => i.Id == selectedId);

            // Each additional item gets a list built from its own choice, so it keeps its value
            // while seeing the other rows' choices removed.
            foreach (AdditionalAccessLevelItemViewModel accessLevelListItem in AdditionalAccessLevelList)
            {
                selectedAccessLevel = accessLevelListItem.SelectedAccessLevel;
                selectedId = selectedAccessLevel?.Id ?? 0;
                accessLevelListItem.AccessLevels = GetAvailableAccessLevels(selectedAccessLevel);
                accessLevelListItem.SelectAccessLevel(selectedId);
            }

            // Right after construction, AllAccessLevels is empty and the placeholder sits at index
            // 0, not -1. So the else branch runs and shows the "no access level found" message
            // instead of the additional controls.
            if (this.AllAccessLevels.Any() || AccessLevelComboBox.SelectedIndex == -1)
            {
                this.NoAdditionalAccessLevelFoundLabel.Visibility = ENVisibility.Collapsed;
                this.AdditionalAccessLevelLabel.Visibility = ENVisibility.Visible;
                this.AddAdditionalAccessLevelButtonPanel.Visibility = ENVisibility.Visible;
                this.SecondaryAccessLevelPanel.Visibility = ENVisibility.Visible;
                // The add button's state is re-evaluated on every refresh, because the row count
                // may have changed.
                this.AddAdditionalAccessLevelButton.Enabled = ValidateAddAdditionalAccessLevelButtonEnabled();
            }
            else
            {
                this.NoAdditionalAccessLevelFoundLabel.Visibility = ENVisibility.Visible;
                this.AdditionalAccessLevelLabel.Visibility = ENVisibility.Collapsed;
                this.AddAdditionalAccessLevelButtonPanel.Visibility = ENVisibility.Collapsed;
                this.SecondaryAccessLevelPanel.Visibility = ENVisibility.Collapsed;
            }
        }

        /// <summary>
        /// For each door exception, captures its selected door, rebuilds its available list,
        /// rebinds the combo and restores the selection by id.
        /// </summary>
        public void RefreshDoorLists()
        {
            DoorFieldModel selectedDoor = null;
            int selectedId = 0;

            foreach (DoorExceptionViewHolder doorException in DoorExceptionsList)
            {
                if (doorException.DoorComboBox.SelectedItem != null)
                {
                    selectedDoor = NNodeCollectionDataBinding<NComboBoxItemCollection, NComboBoxItem, DoorFieldModel>.GetDataBoundItem(doorException.DoorComboBox.SelectedItem);
                }
                else
                {
                    selectedDoor = null;
                }
                selectedId = selectedDoor?.Id ?? 0;

                // This updates the available doors for the comboBox on each exception
                doorException.AvailableDoors = GetAvailableDoors(selectedDoor);
                // Replacing the data source alone does not regenerate the combo items;
                // RebuildTarget recreates them from the new list.
                doorException.DoorDataBinding.DataSource = doorException.AvailableDoors;
                doorException.DoorDataBinding.RebuildTarget();

                // Set the index to selected value
                doorException.DoorComboBox.SelectedIndex = doorException.AvailableDoors.Items.ToList().FindIndex(i => i.Id == selectedId);
            }

            // With no doors at all, the exception list is emptied and the panel and add button are
            // hidden. The section label stays visible next to the "no doors found" message.
            if (AllDoors.Count == 0)
            {
                this.NoDoorsFoundLabel.Visibility = ENVisibility.Visible;
                DoorExceptionsList.Clear();
                this.DoorExceptionsPanel.Visibility = ENVisibility.Collapsed;
                this.AddDoorExceptionButton.Visibility = ENVisibility.Collapsed;
                this.DoorExceptionsLabel.Visibility = ENVisibility.Visible;
            }
            else
            {
                this.NoDoorsFoundLabel.Visibility = ENVisibility.Collapsed;
                this.DoorExceptionsPanel.Visibility = ENVisibility.Visible;
                this.AddDoorExceptionButton.Visibility = ENVisibility.Visible;
                this.DoorExceptionsLabel.Visibility = ENVisibility.Visible;
                this.AddDoorExceptionButton.Enabled = ValidateAddDoorExceptionButtonEnabled();
            }

            // Runs last so that the operator's right overrides the visibility and enabled states
            // set just above.
            CheckDoorExceptionRight();
        }

        /// <summary>
        /// Decides whether another additional row may be added. Global rows allow up to 12 beyond
        /// the main combo, so a count of 12 returns false.
        /// </summary>
        internal bool ValidateAddAdditionalAccessLevelButtonEnabled()
        {
            if (IsGlobal)
            {
                if (AdditionalAccessLevelList.Count >= 12) //total of 13 rows
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                // CK720 gateways block at four or more. Other gateways block only at exactly four,
                // so a count of 5 would still return true there.
                if (!IsGlobal && GatewayType == GatewayType.CK720 && AdditionalAccessLevelList.Count >= MaxAdditionalAccessLevels) //total of 5 rows
                {
                    return false;
                }
                else if (AdditionalAccessLevelList.Count == MaxAdditionalAccessLevels)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Compares against every door in AllDoors, not the type-filtered list. For example, 3
        /// doors and 3 exceptions disables the button.
        /// </summary>
        internal bool ValidateAddDoorExceptionButtonEnabled()
        {
            return DoorExceptionsList.Count < AllDoors.Count;
        }

        /// <summary>
        /// Applies the operator's door exception right. Hidden collapses the whole door section,
        /// ReadOnly disables it, and any other value leaves the state set by RefreshDoorLists.
        /// </summary>
        private void CheckDoorExceptionRight()
        {
            // GetValueOrDefault turns a missing right into the enum's default value, which is then
            // compared like any other.
            var doorExceptionRight = ApplicationContext.Current.SmartService.Operator.DoorExceptionRight.GetValueOrDefault();
            if (doorExceptionRight == AccessSimpleRights.Hidden)
            {
                this.DoorExceptionsLabel.Visibility = ENVisibility.Collapsed;
                this.NoDoorsFoundLabel.Visibility = ENVisibility.Collapsed;
                this.DoorExceptionsPanel.Visibility = ENVisibility.Collapsed;
                this.AddDoorExceptionButton.Visibility = ENVisibility.Collapsed;
            }
            else if (doorExceptionRight == AccessSimpleRights.ReadOnly)
            {
                this.DoorExceptionsLabel.Enabled = false;
                this.NoDoorsFoundLabel.Enabled = false;
                this.DoorExceptionsPanel.Enabled = false;
                this.AddDoorExceptionButton.Enabled = false;
            }
        }
        #endregion

        /// <summary>
        /// Creates the backing lists first, because the two refresh calls at the end read their
        /// counts and would fail on null lists.
        /// </summary>
        private void InitializeComponents()
        {
            AdditionalAccessLevelList = new List<AdditionalAccessLevelItemViewModel>();
            DoorExceptionsList = new List<IDoorExceptionItem>();
            AllAccessLevels = new List<AccessLevelFieldModel>();
            AllDoors = new List<DoorFieldModel>();
            AllSchedules = new List<ScheduleFieldModel>();

            // Set up containing structure
            MainPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, HorizontalPlacement = ENHorizontalPlacement.Fill, VerticalPlacement = ENVerticalPlacement.Top, HorizontalSpacing = 30, FillMode = ENStackFillMode.Last, Margins = new NMargins(0, 0, 0, DipExtensions.Px2Dip(20)) };
            LeftPanel = new NStackPanel { Direction = ENHVDirection.TopToBottom, HorizontalPlacement = ENHorizontalPlacement.Fill, VerticalPlacement = ENVerticalPlacement.Top, MinWidth = 300, MaxWidth = 300};
            MainPanel.Add(LeftPanel);
            RightPanel = new NStackPanel { Direction = ENHVDirection.TopToBottom, HorizontalPlacement = ENHorizontalPlacement.Fill, VerticalPlacement = ENVerticalPlacement.Top, VerticalSpacing = DipExtensions.Px2Dip(10) };
            MainPanel.Add(RightPanel);

            // Left side controls
            LeftPanel.Add(this.SiteNameLabel = new NLabel(DataRoot.Description)
            {
                TextAlignment = ENContentAlignment.TopRight,
                TextWrapMode = ENTextWrapMode.NoWrap,
            });

            RightPanel.Add( this.AccessLevelComboBox = new CComboBox
            {
                Hint = SR.SelectAnAccessLevel,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                MaxWidth = 495,
                MinWidth = 495
            });
            // Attached before the closing RefreshAccessLevelLists, so the selection set there
            // already passes through the re-entrancy guard.
            this.AccessLevelComboBox.SelectedIndexChanged += AccessLevelComboBox_SelectedIndexChanged;

            // Right side controls
            this.AdditionalContentPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Fill,
                VerticalPlacement = ENVerticalPlacement.Top,
                VerticalSpacing = DipExtensions.Px2Dip(10),
                Padding = new NMargins(DipExtensions.Px2Dip(20), 0, 0, 0)
            };

            // The header label given here is a placeholder; RefreshAdditionalInfoLabels replaces
            // it before construction finishes.
            this.AdditionalExpandableControl = new ExpandCollapseControl(new NLabel(SR.NoAdditionalAccessLevelNoDoorException), AdditionalContentPanel, false);
            this.AdditionalExpandableControl.GetWidget().HorizontalPlacement = ENHorizontalPlacement.Left;
            this.AdditionalExpandableControl.GetWidget().MinWidth = 775;
            this.AdditionalExpandableControl.GetWidget().MaxWidth = 775;
            
            RightPanel.Add(AdditionalExpandableControl);

            this.AdditionalContentPanel.Add(this.NoAdditionalAccessLevelFoundLabel = new NLabel(SR.NoAccessLevelFound)
            {
                Font = new NFont { Italic = true },
                TextFill = new NColorFill { Color = NColor.FromRGB(110, 110, 110) },
                Margins = new NMargins(0, 0, 0, 0),
                HorizontalPlacement = ENHorizontalPlacement.Center
            });
            
            //Secondary Access Levels Section
            AdditionalContentPanel.Add(this.AdditionalAccessLevelLabel = new NLabel(SR.AdditionalAccessLevel));
            // Container for the additional access level rows. RefreshAccessLevelLists shows or
            // hides it together with its label and add button.
            this.AdditionalContentPanel.Add(this.SecondaryAccessLevelPanel = new NStackPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Fill,
                VerticalPlacement = ENVerticalPlacement.Top,
                HorizontalSpacing = DipExtensions.Px2Dip(10),
                VerticalSpacing = DipExtensions.Px2Dip(10)
            });
            this.AdditionalContentPanel.Add(this.AddAdditionalAccessLevelButtonPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                VerticalPlacement = ENVerticalPlacement.Top,
            });
            AddAdditionalAccessLevelButtonPanel.Add(this.AddAdditionalAccessLevelButton = new NButton(SR.Add));

            //Door Exception Section
            AdditionalContentPanel.Add(this.DoorExceptionsLabel = new NLabel(SR.DoorExceptions) { Margins = new NMargins(0, DipExtensions.Px2Dip(10), 0, 0) });
            // Starts collapsed; RefreshDoorLists shows it only when AllDoors is empty.
            AdditionalContentPanel.Add(this.NoDoorsFoundLabel = new NLabel(SR.NoDoorExceptionsFound)
            {
                Font = new NFont { Italic = true },
                TextFill = new NColorFill { Color = NColor.FromRGB(110, 110, 110) },
                Margins = new NMargins(0, DipExtensions.Px2Dip(10), 0, 0),
                Visibility = ENVisibility.Collapsed,
                HorizontalPlacement = ENHorizontalPlacement.Left
            });
            // Holds the door exception rows. RefreshDoorLists and CheckDoorExceptionRight hide or
            // disable it.
            AdditionalContentPanel.Add(this.DoorExceptionsPanel = new NStackPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Fill,
                VerticalPlacement = ENVerticalPlacement.Top,
                VerticalSpacing = DipExtensions.Px2Dip(10)
            });
            this.AdditionalContentPanel.Add(this.AddDoorExceptionButtonPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                VerticalPlacement = ENVerticalPlacement.Top,
            });
            AddDoorExceptionButtonPanel.Add(this.AddDoorExceptionButton = new NButton(SR.Add));

            // Both lists are still empty here, so the header shows the "none defined" wording for
            // both counts, and the access level section takes its "not found" state.
            RefreshAdditionalInfoLabels();
            RefreshAccessLevelLists();
        }
    }
}
