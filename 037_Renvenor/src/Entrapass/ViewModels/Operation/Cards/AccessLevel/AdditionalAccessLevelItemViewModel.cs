/*
 * Models one extra access-level row in an advanced card access window: it holds its own sorted
 * copy of the available levels, the chosen level and the level chosen before it. Assigning
 * SelectedLevel flips IsSelected on the old and new items and records the old one. An observer on
 * SelectedLevel then reports to the parent. Clearing the choice removes the row from the parent,
 * and picking a level tells the parent which level replaced which. The constructor builds the list
 * and assigns the initial level before the observer is attached.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Models.Interfaces;

namespace Renvenor.Entrapass.ViewModels.Operation.Cards.AccessLevel
{
    public class AdditionalAccessLevelItemViewModel : ViewModelBase
    {
        public AdditionalAccessLevelItemViewModel(AdvancedCardAccessLevelWindowViewModel parentViewModel, IEnumerable<AccessLevelItemViewModel> availableLevels, AccessLevelItemViewModel accessLevel = null)
        {
            // The incoming levels are copied into a new collection, so sorting here leaves the
            // caller's sequence in its original order.
            InitializeMyAvailableLevels(availableLevels);
            SelectedLevel = accessLevel;

            // Branches on the new value: null means the row was cleared, and anything else means a
            // level was picked or replaced.
            this.ObserveProperty(() => SelectedLevel)
                .If(level => level == null,
                 level =>
                 {
                     // The row drops out of the parent first. If a level had been chosen before,
                     // the parent is also told that level was released, with null as the new
                     // level.
                     parentViewModel.RemoveAdditionalLevel(this);
                     if (PreviousSelectedLevel != null)
                     {
                         parentViewModel.RaiseAdditionalLevelSelectionChanged(this, null, PreviousSelectedLevel);
                     }
                 },
                 level =>
                 {
                     // The parent refreshes its additional-level state, then receives this row,
                     // the new level and the replaced one, which may be null on a first pick.
                     parentViewModel.RaiseAdditionalAccessLevel();
                     parentViewModel.RaiseAdditionalLevelSelectionChanged(this, SelectedLevel, PreviousSelectedLevel);
                 })
                .SilentSubscribe();

            // Each row gets a fresh Guid, so its identity does not depend on which level it
            // currently holds.
            Id = Guid.NewGuid();
        }

        public Guid Id
        {
            get { return GetValue<Guid>(() => Id); }
            set { SetValue(() => Id, value); }
        }

        public bool ShowWarning
        {
            get { return GetValue<bool>(() => ShowWarning); }
            set { SetValue(() => ShowWarning, value); }
        }

        public AccessLevelItemViewModel SelectedLevel
        {
            get { return GetValue<AccessLevelItemViewModel>(() => SelectedLevel); }
            set
            {
                // Runs before the new value is stored, so SelectedLevel still holds the level
                // being replaced; that one is unmarked here.
                if (SelectedLevel != null)
                {
                    SelectedLevel.IsSelected = false;
                }
                // This is stored before SetValue commits the new level, so anything reacting to
                // the SelectedLevel change already reads the replaced level here.
                PreviousSelectedLevel = SelectedLevel;
                if (value != null)
                {
                    value.IsSelected = true;
                }
                SetValue(() => SelectedLevel, value);
            }
        }

        public AccessLevelItemViewModel PreviousSelectedLevel
        {
            get { return GetValue<AccessLevelItemViewModel>(() => PreviousSelectedLevel); }
            set { SetValue(() => PreviousSelectedLevel, value); }
        }

        public bool IsRestricted
        {
            // True only when a level is selected, it has secondary info, and its AccessLevelId is
            // exactly the string "-1". With no selection it returns false, and being computed, it
            // raises no change notice of its own.
            get { return SelectedLevel != null &&  SelectedLevel.CardSecondaryAccessLevelInfo != null && SelectedLevel.CardSecondaryAccessLevelInfo.AccessLevelId == "-1"; }
        }

        public ObservableCollection<AccessLevelItemViewModel> MyAvailableLevels
        {
            get { return GetValue<ObservableCollection<AccessLevelItemViewModel>>(() => MyAvailableLevels); }
            set { SetValue(() => MyAvailableLevels, value); }
        }

        public void InitializeMyAvailableLevels(IEnumerable<AccessLevelItemViewModel> levels)
        {
            // Replaces the whole collection, ordered by description; for example, "Lobby" and
            // "Annex" become Annex, Lobby. Each item needs a non-null
            // LightComponentOfAccessLevelInfo for the sort key.
            MyAvailableLevels = new ObservableCollection<AccessLevelItemViewModel>(levels.OrderBy(x =>
                                                                                                  x.LightComponentOfAccessLevelInfo.Description));
        }
    }
}
